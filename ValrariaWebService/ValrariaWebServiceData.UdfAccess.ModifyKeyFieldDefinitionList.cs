/*
 * Exposes a SOAP web method that saves a key field definition list and its assigned user-defined
 * fields through the CRM data layer, then answers with the stored state. Data moves in three
 * stages. First, the caller's wire objects are copied into freshly built CRM objects, guarded by
 * the CRM's Modifiable flags and by null checks. Second, one ModifyKeyFieldDefinitionList call on
 * a login-bound UdfAccess object stores them. Third, every property is copied back from the CRM
 * objects into the same ref parameters, rebuilding each field wrapper by its exact runtime type.
 * These stages must run in that order, because the copy-back reads objects the save call may have
 * updated.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{

  /// <summary>
  /// Saves one key field definition list and the user-defined fields assigned to it, then writes
  /// the stored state back into both ref parameters so the caller gets keys and metadata without a
  /// second request. It returns true on success. It returns false, with errMsg filled, only when
  /// the CRM layer throws MxException. Any other exception leaves the method and reaches the SOAP
  /// caller as a fault.
  /// </summary>
  [WebMethod]
  public bool UdfAccessModifyKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KfDefList, int iEntryType, ref UdfDefinition[] AssignedUdfList, out ErrorMessage errMsg)
  {
    // Because status starts at true, a request with an empty AssignedUdfList still returns true,
    // and so does one where the CRM marks every list property as not modifiable. In both cases
    // nothing is applied, but no MxException is raised inside the try block.
    bool status = true;
    // An out parameter must be assigned on every path, so it starts as null. A null errMsg means
    // the call succeeded.
    errMsg = null;
    // The try covers setup, input copies, the save and the copy-back alike. An MxException raised
    // anywhere in them, even after the save has run, is reported through errMsg with status false.
    // If that happens during the copy-back, the ref parameters are left partly overwritten with
    // CRM values and partly as the caller sent them.
    try
    {
      AddressBookMaster Abm;
      // The master serves here only as the source of the UdfAccess object below. No other member
      // of it is used in this method, and the local reference is not kept beyond the call.
      Abm = GetAddressBookMaster();
      // Every read and write below goes through this access object, which is bound to the caller's
      // login string. A login the CRM rejects surfaces as the MxException handled at the end.
      Valraria.Data.UdfAccess Obj = Abm.CreateUdfAccess(sLoginString);
      // Labels are not filled in, so the FieldLabel values copied back later hold only what the
      // CRM layer sets without label population.
      Obj.PopulateFieldLabels = false;
      // A new CRM list object is built for every request, and the caller's KfDefList is only read
      // from, one property at a time, until after the save. KfDefList itself must not be null,
      // because its Key is read next. Each of its property wrappers, such as Owner and
      // CreationDate, must also be present, because the copy-back writes into them without null
      // checks. Example: with Key null, this object goes to the save as built, and the Key it
      // holds afterwards is what the caller receives.
      Valraria.Data.KeyFieldDefinitionList MxKfDefList = new Valraria.Data.KeyFieldDefinitionList();
      // With a null or empty key, ResetKey is skipped and the list keeps the key of a newly built
      // object. With a key given, the list is pointed at that existing record before any values
      // are copied.
      if (KfDefList.Key != null && KfDefList.Key.Length > 0)
      {
        // The key must be reset before the field copies below. They test Modifiable on this
        // object, and that flag may depend on which record the list refers to.
        MxKfDefList.ResetKey(KfDefList.Key);
      }
      // Only properties the CRM marks as modifiable take the caller's input. For the others the
      // caller's value is ignored without an error, and the stored value comes back in the
      // copy-back section.
      if (MxKfDefList.Owner.Modifiable)
      {
        // A null Value leaves the CRM's current value in place, so a caller can send only the
        // fields it wants changed. Tag is copied even when null.
        if (KfDefList.Owner.Value != null) MxKfDefList.Owner.Value = KfDefList.Owner.Value;
        // Tag travels both ways. It is set here from the request and read back after the save, so
        // the response carries whatever Tag the CRM object holds at that point.
        MxKfDefList.Owner.Tag = KfDefList.Owner.Tag;
      }
      // Name, like every property in this section, is gated by the Modifiable flag of the CRM
      // object, never by the flag the caller sends. Setting Modifiable to true in a request
      // therefore does not make a property writable.
      if (MxKfDefList.Name.Modifiable)
      {
        // Only a null Name counts as not sent. Any other string is handed to the CRM as given,
        // with no trimming or length check in this method, so limits such as MinimumCharacters and
        // MaximumCharacters are left to the CRM layer.
        if (KfDefList.Name.Value != null) MxKfDefList.Name.Value = KfDefList.Name.Value;
        // As with Owner, Tag is assigned even when the caller sends null. A null Tag in the
        // request replaces the Tag the CRM object held after construction or ResetKey.
        MxKfDefList.Name.Tag = KfDefList.Name.Tag;
      }
      // When the CRM reports Creator as not modifiable, both the caller's Creator value and its
      // Tag are dropped, not only the value. The stored Creator is what comes back in the
      // copy-back.
      if (MxKfDefList.Creator.Modifiable)
      {
        if (KfDefList.Creator.Value != null) MxKfDefList.Creator.Value = KfDefList.Creator.Value;
        MxKfDefList.Creator.Tag = KfDefList.Creator.Tag;
      }
      // The flag is read after ResetKey, so writability reflects the record being edited. The same
      // RequestedBy value may be applied for one list and dropped for another without any error.
      if (MxKfDefList.RequestedBy.Modifiable)
      {
        if (KfDefList.RequestedBy.Value != null) MxKfDefList.RequestedBy.Value = KfDefList.RequestedBy.Value;
        MxKfDefList.RequestedBy.Tag = KfDefList.RequestedBy.Tag;
      }
      // CreationDate is gated as a whole. If the CRM marks it not modifiable, none of its three
      // parts and not its Tag are copied, even when the caller supplies all of them.
      if (MxKfDefList.CreationDate.Modifiable)
      {
        // The three date parts are set in the order time, date, full value, each only when
        // supplied. If Value is sent along with the parts, it is assigned last. Keep this order
        // when editing, because reordering changes which input is applied last.
        if (KfDefList.CreationDate.TimeValue != null) MxKfDefList.CreationDate.TimeValue = KfDefList.CreationDate.TimeValue;
        // Each part is tested on its own. A caller that sends only DateValue causes exactly one
        // value assignment, to DateValue, and the TimeValue and Value setters of the CRM date
        // object are not called at all.
        if (KfDefList.CreationDate.DateValue != null) MxKfDefList.CreationDate.DateValue = KfDefList.CreationDate.DateValue;
        // Example: with TimeValue and Value set and DateValue null, the TimeValue setter runs,
        // DateValue is skipped, and the Value setter runs as the last value written before Tag.
        if (KfDefList.CreationDate.Value != null) MxKfDefList.CreationDate.Value = KfDefList.CreationDate.Value;
        // The date Tag is copied without a null check, like the Tags of the string properties, so
        // a null Tag replaces the CRM's Tag whenever the date is modifiable.
        MxKfDefList.CreationDate.Tag = KfDefList.CreationDate.Tag;
      }
      // LastModifiedDate is gated by its own Modifiable flag, independent of CreationDate, so one
      // date can be accepted while the other is dropped in the same request.
      if (MxKfDefList.LastModifiedDate.Modifiable)
      {
        // Same order and null rules as CreationDate above.
        if (KfDefList.LastModifiedDate.TimeValue != null) MxKfDefList.LastModifiedDate.TimeValue = KfDefList.LastModifiedDate.TimeValue;
        // Each part is applied independently here as well. A request may send only TimeValue for
        // this date and only DateValue for CreationDate, and each is passed on alone.
        if (KfDefList.LastModifiedDate.DateValue != null) MxKfDefList.LastModifiedDate.DateValue = KfDefList.LastModifiedDate.DateValue;
        if (KfDefList.LastModifiedDate.Value != null) MxKfDefList.LastModifiedDate.Value = KfDefList.LastModifiedDate.Value;
        MxKfDefList.LastModifiedDate.Tag = KfDefList.LastModifiedDate.Tag;
      }
      // LastModifiedBy is the last property guarded by Modifiable. Apart from Value and Tag,
      // nothing the caller sends for it, such as its limits or option list flags, is read on
      // input.
      if (MxKfDefList.LastModifiedBy.Modifiable)
      {
        if (KfDefList.LastModifiedBy.Value != null) MxKfDefList.LastModifiedBy.Value = KfDefList.LastModifiedBy.Value;
        MxKfDefList.LastModifiedBy.Tag = KfDefList.LastModifiedBy.Tag;
      }
      // A null owner address book keeps the CRM default instead of clearing it.
      if (KfDefList.OwnerAddressBook != null)
      {
        // Unlike the seven properties above, OwnerAddressBook is not tested against a Modifiable
        // flag. Any non-null value in the request is assigned, and the response reports the value
        // the CRM object holds after the save.
        MxKfDefList.OwnerAddressBook = KfDefList.OwnerAddressBook;
      }
      // The assigned fields are rebuilt as new CRM objects, one per input element in the same
      // order. The copy-back loop relies on that order by using one index for both lists.
      Valraria.Data.UdfDefinitionList MxAssignedUdfList = new Valraria.Data.UdfDefinitionList();
      // i is the CRM list position returned by Add, k the index into the caller's array, and l
      // that array's length, read once when the loop starts, so the loop always runs exactly l
      // times.
      int i;
      int k;
      int l;
      // The length is read once. A null AssignedUdfList, or a null element in it, throws
      // NullReferenceException here or on the next lines. That is not an MxException, so it is not
      // turned into errMsg.
      for (k = 0, l = AssignedUdfList.Length; k < l; k++)
      {
        i = 0;
        // Add returns the position of the new entry. Every later access in this pass uses that
        // position instead of assuming it equals k.
        i = MxAssignedUdfList.Add(new Valraria.Data.UdfDefinition());
        // With a null or empty key, the new CRM definition keeps the key it was constructed with.
        // With a key, the entry names an existing definition. Either way the entry was added
        // before this check, so every caller element produces exactly one entry. Example: an array
        // of two, the first with a key and the second without, yields two CRM entries, and only
        // the first carries the caller's key.
        if (AssignedUdfList[k].Key != null && AssignedUdfList[k].Key.Length > 0)
        {
          MxAssignedUdfList[i].Key = AssignedUdfList[k].Key;
        }
        // UserClass, UserInt and the flags below are copied without a Modifiable check, unlike the
        // field value.
        MxAssignedUdfList[i].UserClass = AssignedUdfList[k].UserClass;
        // UserInt is copied next to UserClass with no range or value check in this method.
        // Whatever the request holds is passed to the CRM, and the stored value is returned in the
        // copy-back.
        MxAssignedUdfList[i].UserInt = AssignedUdfList[k].UserInt;
        // Inactive and InInactiveFolder are both taken from the caller as sent. This method does
        // not compare them with each other or with the definition's folder.
        MxAssignedUdfList[i].Inactive = AssignedUdfList[k].Inactive;
        MxAssignedUdfList[i].InInactiveFolder = AssignedUdfList[k].InInactiveFolder;
        // Mandatory is taken at the definition level only. The Field wrapper's own Mandatory, like
        // its other shared properties, is not copied on input and is filled only from the CRM
        // during the copy-back.
        MxAssignedUdfList[i].Mandatory = AssignedUdfList[k].Mandatory;
        MxAssignedUdfList[i].Tag = AssignedUdfList[k].Tag;
        // The field value is copied only when the caller's field reports itself as
        // modifiable.
        if (AssignedUdfList[k].Field.Modifiable)
        {
          // GetType compares exact types, so a subclass of one of these wrappers matches none of
          // the branches and falls to the last else, where only Tag is copied. The caller's Field
          // must not be null, because GetType would then throw.
          if (AssignedUdfList[k].Field.GetType() == typeof(MxInteger))
          {
            // For integers only Value and Tag cross over. MinimumValue, MaximumValue and the
            // shared properties on the caller's wrapper are ignored on input, and the stored
            // limits come back in the copy-back.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxInteger();
            ((Valraria.Data.MxInteger)MxAssignedUdfList[i].Field).Value = ((MxInteger)AssignedUdfList[k].Field).Value;
            ((Valraria.Data.MxInteger)MxAssignedUdfList[i].Field).Tag = ((MxInteger)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxString))
          {
            // A new string wrapper is built. MaximumCharacters, MinimumCharacters and the user or
            // group key rules from the request are not copied, so any such rules come from the CRM
            // side and not from what the caller sent.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxString();
            // A null string leaves the CRM's default value instead of setting it to null. The
            // integer, boolean, double and long branches copy their value without such a check.
            if (((MxString)AssignedUdfList[k].Field).Value != null)
            {
              ((Valraria.Data.MxString)MxAssignedUdfList[i].Field).Value = ((MxString)AssignedUdfList[k].Field).Value;
            }
            ((Valraria.Data.MxString)MxAssignedUdfList[i].Field).Tag = ((MxString)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxBoolean))
          {
            // Only Value and Tag are taken from the caller's boolean wrapper. Its option list
            // flags and other shared properties are not passed on.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxBoolean();
            ((Valraria.Data.MxBoolean)MxAssignedUdfList[i].Field).Value = ((MxBoolean)AssignedUdfList[k].Field).Value;
            ((Valraria.Data.MxBoolean)MxAssignedUdfList[i].Field).Tag = ((MxBoolean)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxDouble))
          {
            // DecimalPlaces and the minimum and maximum from the request are not passed on. The
            // double value goes to the CRM wrapper as sent, with no rounding in this method.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxDouble();
            ((Valraria.Data.MxDouble)MxAssignedUdfList[i].Field).Value = ((MxDouble)AssignedUdfList[k].Field).Value;
            ((Valraria.Data.MxDouble)MxAssignedUdfList[i].Field).Tag = ((MxDouble)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxDateTime))
          {
            // NullPossible and the three format patterns on the caller's date wrapper are not
            // read. Only the parts that are not null, and the Tag, are passed on.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxDateTime();
            // Same time, date, full value order and null rule as the date properties of the list
            // itself.
            if (((MxDateTime)AssignedUdfList[k].Field).TimeValue != null)
            {
              ((Valraria.Data.MxDateTime)MxAssignedUdfList[i].Field).TimeValue = ((MxDateTime)AssignedUdfList[k].Field).TimeValue;
            }
            // DateValue follows TimeValue here, the same order used for the list's own dates, so
            // every date in one request gets its setters called in the same sequence.
            if (((MxDateTime)AssignedUdfList[k].Field).DateValue != null)
            {
              ((Valraria.Data.MxDateTime)MxAssignedUdfList[i].Field).DateValue = ((MxDateTime)AssignedUdfList[k].Field).DateValue;
            }
            if (((MxDateTime)AssignedUdfList[k].Field).Value != null)
            {
              ((Valraria.Data.MxDateTime)MxAssignedUdfList[i].Field).Value = ((MxDateTime)AssignedUdfList[k].Field).Value;
            }
            ((Valraria.Data.MxDateTime)MxAssignedUdfList[i].Field).Tag = ((MxDateTime)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxLong))
          {
            // Long values take the same path as integers: Value and Tag only, with the limits from
            // the request ignored.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxLong();
            ((Valraria.Data.MxLong)MxAssignedUdfList[i].Field).Value = ((MxLong)AssignedUdfList[k].Field).Value;
            ((Valraria.Data.MxLong)MxAssignedUdfList[i].Field).Tag = ((MxLong)AssignedUdfList[k].Field).Tag;
          }
          else if (AssignedUdfList[k].Field.GetType() == typeof(MxTable))
          {
            // The caller's Items are not copied into the new table wrapper, so a request cannot
            // change a table field's options through this method. The stored options come back in
            // the copy-back.
            MxAssignedUdfList[i].Field = new Valraria.Data.MxTable();
            // For a table field only Tag is passed on from here.
            ((Valraria.Data.MxTable)MxAssignedUdfList[i].Field).Tag = ((MxTable)AssignedUdfList[k].Field).Tag;
          }
          else
          {
            // Unknown field wrappers only have their Tag passed through.
            MxAssignedUdfList[i].Field.Tag = AssignedUdfList[k].Field.Tag;
          }
        }
      }
      // This stores the list and its assigned fields in the CRM. It may also update MxKfDefList
      // and the entries of MxAssignedUdfList in place, and everything after this line reads from
      // those objects. If it throws MxException, control jumps to the handler and the ref
      // parameters stay as the caller sent them, partly unchanged and never overwritten.
      Obj.ModifyKeyFieldDefinitionList(MxKfDefList, iEntryType, MxAssignedUdfList);
      // From here every property is copied back without checks, including the read-only metadata,
      // so the caller ends up with the CRM's view of the saved record, not its own input.
      KfDefList.Owner.MustBeUserOrGroupKey = MxKfDefList.Owner.MustBeUserOrGroupKey;
      // Of the properties written back for Owner, only Value and Tag were taken from the caller on
      // input. The rest appear only in the response, so changing them in a request has no effect
      // on what the CRM receives.
      KfDefList.Owner.MustBeUserKey = MxKfDefList.Owner.MustBeUserKey;
      // This method passes strings to the CRM without a length check, so these returned limits are
      // the ones a client can test Owner input against.
      KfDefList.Owner.MaximumCharacters = MxKfDefList.Owner.MaximumCharacters;
      KfDefList.Owner.MinimumCharacters = MxKfDefList.Owner.MinimumCharacters;
      // Value is written back even when the request's value was dropped at the Modifiable gate.
      // Comparing the request with the response shows what the CRM kept.
      KfDefList.Owner.Value = MxKfDefList.Owner.Value;
      // This is the Key of the Owner property wrapper. It is separate from the list's own Key,
      // which is returned near the end of the copy-back.
      KfDefList.Owner.Key = MxKfDefList.Owner.Key;
      KfDefList.Owner.OptionListDefined = MxKfDefList.Owner.OptionListDefined;
      KfDefList.Owner.OptionListExclusive = MxKfDefList.Owner.OptionListExclusive;
      KfDefList.Owner.Mandatory = MxKfDefList.Owner.Mandatory;
      // OptionListId and ResourceId are plain copies. This method neither looks them up nor checks
      // them.
      KfDefList.Owner.OptionListId = MxKfDefList.Owner.OptionListId;
      KfDefList.Owner.ResourceId = MxKfDefList.Owner.ResourceId;
      // Returning Modifiable tells the client which properties the input gate will accept, since
      // that gate tests this same flag on the CRM object before copying anything.
      KfDefList.Owner.Modifiable = MxKfDefList.Owner.Modifiable;
      KfDefList.Owner.FieldLabel = MxKfDefList.Owner.FieldLabel;
      // FieldName is only returned. The input side never reads a field name from the request.
      KfDefList.Owner.FieldName = MxKfDefList.Owner.FieldName;
      KfDefList.Owner.Tag = MxKfDefList.Owner.Tag;
      // Same full copy-back for Name as for Owner.
      KfDefList.Name.MustBeUserOrGroupKey = MxKfDefList.Name.MustBeUserOrGroupKey;
      // For Name, the user and group key rules likewise come only from the CRM. A request cannot
      // set them through this method.
      KfDefList.Name.MustBeUserKey = MxKfDefList.Name.MustBeUserKey;
      KfDefList.Name.MaximumCharacters = MxKfDefList.Name.MaximumCharacters;
      KfDefList.Name.MinimumCharacters = MxKfDefList.Name.MinimumCharacters;
      // The stored Name replaces the request's Name in the caller's object. When the name was not
      // modifiable, this is how the client sees that its value was not applied.
      KfDefList.Name.Value = MxKfDefList.Name.Value;
      KfDefList.Name.Key = MxKfDefList.Name.Key;
      KfDefList.Name.OptionListDefined = MxKfDefList.Name.OptionListDefined;
      KfDefList.Name.OptionListExclusive = MxKfDefList.Name.OptionListExclusive;
      KfDefList.Name.Mandatory = MxKfDefList.Name.Mandatory;
      KfDefList.Name.OptionListId = MxKfDefList.Name.OptionListId;
      KfDefList.Name.ResourceId = MxKfDefList.Name.ResourceId;
      // Name's Modifiable is read after the save, so it reflects the record as saved, not
      // necessarily as it was when the input gate was checked.
      KfDefList.Name.Modifiable = MxKfDefList.Name.Modifiable;
      KfDefList.Name.FieldLabel = MxKfDefList.Name.FieldLabel;
      KfDefList.Name.FieldName = MxKfDefList.Name.FieldName;
      KfDefList.Name.Tag = MxKfDefList.Name.Tag;
      // Same full copy-back for Creator.
      KfDefList.Creator.MustBeUserOrGroupKey = MxKfDefList.Creator.MustBeUserOrGroupKey;
      KfDefList.Creator.MustBeUserKey = MxKfDefList.Creator.MustBeUserKey;
      KfDefList.Creator.MaximumCharacters = MxKfDefList.Creator.MaximumCharacters;
      KfDefList.Creator.MinimumCharacters = MxKfDefList.Creator.MinimumCharacters;
      // Creator's Value is read from the CRM after the save. A request that could not set Creator
      // still receives the stored Creator here.
      KfDefList.Creator.Value = MxKfDefList.Creator.Value;
      KfDefList.Creator.Key = MxKfDefList.Creator.Key;
      KfDefList.Creator.OptionListDefined = MxKfDefList.Creator.OptionListDefined;
      KfDefList.Creator.OptionListExclusive = MxKfDefList.Creator.OptionListExclusive;
      KfDefList.Creator.Mandatory = MxKfDefList.Creator.Mandatory;
      KfDefList.Creator.OptionListId = MxKfDefList.Creator.OptionListId;
      KfDefList.Creator.ResourceId = MxKfDefList.Creator.ResourceId;
      KfDefList.Creator.Modifiable = MxKfDefList.Creator.Modifiable;
      KfDefList.Creator.FieldLabel = MxKfDefList.Creator.FieldLabel;
      KfDefList.Creator.FieldName = MxKfDefList.Creator.FieldName;
      KfDefList.Creator.Tag = MxKfDefList.Creator.Tag;
      // Same full copy-back for RequestedBy.
      KfDefList.RequestedBy.MustBeUserOrGroupKey = MxKfDefList.RequestedBy.MustBeUserOrGroupKey;
      // The four string properties, Owner, Name, Creator and RequestedBy, are written back with
      // the same fifteen properties in the same order, from MustBeUserOrGroupKey down to Tag.
      KfDefList.RequestedBy.MustBeUserKey = MxKfDefList.RequestedBy.MustBeUserKey;
      KfDefList.RequestedBy.MaximumCharacters = MxKfDefList.RequestedBy.MaximumCharacters;
      KfDefList.RequestedBy.MinimumCharacters = MxKfDefList.RequestedBy.MinimumCharacters;
      // RequestedBy comes back as stored, whether or not the request's value passed the Modifiable
      // gate on input.
      KfDefList.RequestedBy.Value = MxKfDefList.RequestedBy.Value;
      KfDefList.RequestedBy.Key = MxKfDefList.RequestedBy.Key;
      KfDefList.RequestedBy.OptionListDefined = MxKfDefList.RequestedBy.OptionListDefined;
      KfDefList.RequestedBy.OptionListExclusive = MxKfDefList.RequestedBy.OptionListExclusive;
      KfDefList.RequestedBy.Mandatory = MxKfDefList.RequestedBy.Mandatory;
      KfDefList.RequestedBy.OptionListId = MxKfDefList.RequestedBy.OptionListId;
      KfDefList.RequestedBy.ResourceId = MxKfDefList.RequestedBy.ResourceId;
      KfDefList.RequestedBy.Modifiable = MxKfDefList.RequestedBy.Modifiable;
      KfDefList.RequestedBy.FieldLabel = MxKfDefList.RequestedBy.FieldLabel;
      KfDefList.RequestedBy.FieldName = MxKfDefList.RequestedBy.FieldName;
      KfDefList.RequestedBy.Tag = MxKfDefList.RequestedBy.Tag;
      // Date fields come back with NullPossible, the three value forms and the format patterns the
      // caller needs to read them.
      KfDefList.CreationDate.NullPossible = MxKfDefList.CreationDate.NullPossible;
      // All three date forms are written back. After this, the caller's TimeValue, DateValue and
      // Value describe the CRM's state even if the request sent only one of them or the date was
      // not modifiable.
      KfDefList.CreationDate.TimeValue = MxKfDefList.CreationDate.TimeValue;
      KfDefList.CreationDate.DateValue = MxKfDefList.CreationDate.DateValue;
      KfDefList.CreationDate.Value = MxKfDefList.CreationDate.Value;
      // The patterns are static members of the CRM date type, so every date field in the response
      // carries the same patterns.
      KfDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
      KfDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
      KfDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      // The Key of the CreationDate wrapper itself, separate from the list's Key.
      KfDefList.CreationDate.Key = MxKfDefList.CreationDate.Key;
      KfDefList.CreationDate.OptionListDefined = MxKfDefList.CreationDate.OptionListDefined;
      KfDefList.CreationDate.OptionListExclusive = MxKfDefList.CreationDate.OptionListExclusive;
      // Mandatory, OptionListId and ResourceId for dates come only from the CRM. The input section
      // never reads them.
      KfDefList.CreationDate.Mandatory = MxKfDefList.CreationDate.Mandatory;
      KfDefList.CreationDate.OptionListId = MxKfDefList.CreationDate.OptionListId;
      KfDefList.CreationDate.ResourceId = MxKfDefList.CreationDate.ResourceId;
      KfDefList.CreationDate.Modifiable = MxKfDefList.CreationDate.Modifiable;
      KfDefList.CreationDate.FieldLabel = MxKfDefList.CreationDate.FieldLabel;
      KfDefList.CreationDate.FieldName = MxKfDefList.CreationDate.FieldName;
      KfDefList.CreationDate.Tag = MxKfDefList.CreationDate.Tag;
      // Same copy-back for LastModifiedDate as for CreationDate.
      KfDefList.LastModifiedDate.NullPossible = MxKfDefList.LastModifiedDate.NullPossible;
      // LastModifiedDate is returned in the same shape as CreationDate: NullPossible first, then
      // the three value forms, the static patterns and the shared properties.
      KfDefList.LastModifiedDate.TimeValue = MxKfDefList.LastModifiedDate.TimeValue;
      KfDefList.LastModifiedDate.DateValue = MxKfDefList.LastModifiedDate.DateValue;
      KfDefList.LastModifiedDate.Value = MxKfDefList.LastModifiedDate.Value;
      // The patterns written here are the same static values as for CreationDate. Nothing in them
      // is specific to this property.
      KfDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
      KfDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
      KfDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      KfDefList.LastModifiedDate.Key = MxKfDefList.LastModifiedDate.Key;
      KfDefList.LastModifiedDate.OptionListDefined = MxKfDefList.LastModifiedDate.OptionListDefined;
      KfDefList.LastModifiedDate.OptionListExclusive = MxKfDefList.LastModifiedDate.OptionListExclusive;
      KfDefList.LastModifiedDate.Mandatory = MxKfDefList.LastModifiedDate.Mandatory;
      KfDefList.LastModifiedDate.OptionListId = MxKfDefList.LastModifiedDate.OptionListId;
      KfDefList.LastModifiedDate.ResourceId = MxKfDefList.LastModifiedDate.ResourceId;
      KfDefList.LastModifiedDate.Modifiable = MxKfDefList.LastModifiedDate.Modifiable;
      KfDefList.LastModifiedDate.FieldLabel = MxKfDefList.LastModifiedDate.FieldLabel;
      KfDefList.LastModifiedDate.FieldName = MxKfDefList.LastModifiedDate.FieldName;
      KfDefList.LastModifiedDate.Tag = MxKfDefList.LastModifiedDate.Tag;
      // Same full copy-back for LastModifiedBy.
      KfDefList.LastModifiedBy.MustBeUserOrGroupKey = MxKfDefList.LastModifiedBy.MustBeUserOrGroupKey;
      KfDefList.LastModifiedBy.MustBeUserKey = MxKfDefList.LastModifiedBy.MustBeUserKey;
      KfDefList.LastModifiedBy.MaximumCharacters = MxKfDefList.LastModifiedBy.MaximumCharacters;
      KfDefList.LastModifiedBy.MinimumCharacters = MxKfDefList.LastModifiedBy.MinimumCharacters;
      // LastModifiedBy comes back as stored, whether or not the request's value was applied on
      // input.
      KfDefList.LastModifiedBy.Value = MxKfDefList.LastModifiedBy.Value;
      KfDefList.LastModifiedBy.Key = MxKfDefList.LastModifiedBy.Key;
      KfDefList.LastModifiedBy.OptionListDefined = MxKfDefList.LastModifiedBy.OptionListDefined;
      KfDefList.LastModifiedBy.OptionListExclusive = MxKfDefList.LastModifiedBy.OptionListExclusive;
      KfDefList.LastModifiedBy.Mandatory = MxKfDefList.LastModifiedBy.Mandatory;
      KfDefList.LastModifiedBy.OptionListId = MxKfDefList.LastModifiedBy.OptionListId;
      KfDefList.LastModifiedBy.ResourceId = MxKfDefList.LastModifiedBy.ResourceId;
      KfDefList.LastModifiedBy.Modifiable = MxKfDefList.LastModifiedBy.Modifiable;
      KfDefList.LastModifiedBy.FieldLabel = MxKfDefList.LastModifiedBy.FieldLabel;
      KfDefList.LastModifiedBy.FieldName = MxKfDefList.LastModifiedBy.FieldName;
      KfDefList.LastModifiedBy.Tag = MxKfDefList.LastModifiedBy.Tag;
      // DisplayName is never read from the request. It is only filled from the CRM list here.
      KfDefList.DisplayName = MxKfDefList.DisplayName;
      // This is returned even when the request sent null, so the response shows the address book
      // the CRM object holds after the save.
      KfDefList.OwnerAddressBook = MxKfDefList.OwnerAddressBook;
      // The key is returned so that a list created with an empty key can be addressed in later
      // calls.
      KfDefList.Key = MxKfDefList.Key;
      // The loop runs over the CRM list but writes into the caller's array at the same index. That
      // works because one entry was added per input element. If the CRM list ever holds more
      // entries than the array, the write throws IndexOutOfRangeException.
      for (int iLoop = 0; iLoop < MxAssignedUdfList.Count; iLoop++)
      {
        // A null CRM entry stays null in the response, so positions line up with the request.
        if (MxAssignedUdfList[iLoop] == null)
        {
          // Only this branch writes null into the caller's array. Every other branch puts a new
          // wire object at that position, replacing the element the caller sent.
          AssignedUdfList[iLoop] = null;
        }
        else if (MxAssignedUdfList[iLoop].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
        {
          // The exact type is matched. Each entry is replaced with a new wire object of the
          // matching kind, so the response carries the key field subtype and its sort value, not
          // only the base definition.
          AssignedUdfList[iLoop] = new KeyFieldDefinition();
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).KeyFieldSortValue;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).CodeId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).CodeId;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).AnnuallyRecurringNoYear;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).AnnuallyRecurringWithYear;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).MaximumCharacters;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Encrypted = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Encrypted;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).AlternateSortValue;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).UserClass = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).UserClass;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).UserInt = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).UserInt;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items = new Option[((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items.Count];
          // Options are rebuilt into a new array sized to the CRM collection. An empty collection
          // gives an empty array, not null.
          for (int jLoop = 0; jLoop < ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items.Count; jLoop++)
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop] = new Option();
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].Tag = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].Tag;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].Default = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].Default;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].Inactive = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].Inactive;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].AlternateSortValue;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].FieldValue = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].FieldValue;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].DisplayValue = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].DisplayValue;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].InternalOptionListId;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].OptionListId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].OptionListId;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].OwnerAddressBook;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Items[jLoop].Key = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Items[jLoop].Key;
          }
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).TypeId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).TypeId;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).DataType = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).DataType;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Owner = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Owner;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Key = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Key;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Folder = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Folder;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).FormulaStyle;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).YesNoStyle;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).SingleSelect;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Inactive = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Inactive;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).InInactiveFolder;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Mandatory = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Mandatory;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Modifiable = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Modifiable;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).FieldName = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).FieldName;
          ((KeyFieldDefinition)AssignedUdfList[iLoop]).Tag = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Tag;
          // A definition without a field value is returned with a null Field.
          if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field == null)
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = null;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxInteger))
          {

            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxInteger();
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MaximumValue;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MinimumValue;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxInteger)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxString))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxString();
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MustBeUserOrGroupKey;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MustBeUserKey;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MaximumCharacters;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MinimumCharacters;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxString)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxBoolean();
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxBoolean)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxDouble))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxDouble();
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).DecimalPlaces;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MaximumValue;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MinimumValue;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxDouble)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxDateTime();
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).NullPossible;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).TimeValue;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).DateValue;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxDateTime)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxLong))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxLong();
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MaximumValue;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).MinimumValue;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Value;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxLong)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else if (((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.GetType() == typeof(Valraria.Data.MxTable))
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field = new MxTable();
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items.Count];
            // Table options are rebuilt one by one, with the same properties as the definition's
            // own option list above.
            for (int jLoop = 0; jLoop < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items.Count; jLoop++)
            {
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop] = new Option();
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].Tag;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].Default;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].Inactive;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].AlternateSortValue;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].FieldValue;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].DisplayValue;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].InternalOptionListId;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].OptionListId;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].OwnerAddressBook;
              ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Items[jLoop].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Items[jLoop].Key;
            }
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Key;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListDefined;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListExclusive;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Mandatory;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).OptionListId;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).ResourceId;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Modifiable;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldLabel;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).FieldName;
            ((MxTable)((KeyFieldDefinition)AssignedUdfList[iLoop]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field).Tag;
          }
          else
          {
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.Key = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.Key;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.OptionListDefined;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.OptionListExclusive;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.Mandatory;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.OptionListId;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.ResourceId;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.Modifiable;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.FieldLabel;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.FieldName;
            ((KeyFieldDefinition)AssignedUdfList[iLoop]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)MxAssignedUdfList[iLoop]).Field.Tag;
          }
        }
        else
        {
          // Any entry that is not exactly a KeyFieldDefinition, including subclasses, is returned
          // as a plain UdfDefinition with only the base properties.
          AssignedUdfList[iLoop] = new UdfDefinition();
          // CodeId, the two recurrence flags, MaximumCharacters, Encrypted and AlternateSortValue
          // were not copied on input. What the client sees for them comes only from the CRM
          // object.
          AssignedUdfList[iLoop].CodeId = MxAssignedUdfList[iLoop].CodeId;
          AssignedUdfList[iLoop].AnnuallyRecurringNoYear = MxAssignedUdfList[iLoop].AnnuallyRecurringNoYear;
          AssignedUdfList[iLoop].AnnuallyRecurringWithYear = MxAssignedUdfList[iLoop].AnnuallyRecurringWithYear;
          // This is the definition's MaximumCharacters. It is separate from the MaximumCharacters
          // that a string Field wrapper carries further down.
          AssignedUdfList[iLoop].MaximumCharacters = MxAssignedUdfList[iLoop].MaximumCharacters;
          AssignedUdfList[iLoop].Encrypted = MxAssignedUdfList[iLoop].Encrypted;
          AssignedUdfList[iLoop].AlternateSortValue = MxAssignedUdfList[iLoop].AlternateSortValue;
          // UserClass and UserInt were sent to the CRM unchecked on input. Reading them back here
          // shows the client what was stored.
          AssignedUdfList[iLoop].UserClass = MxAssignedUdfList[iLoop].UserClass;
          AssignedUdfList[iLoop].UserInt = MxAssignedUdfList[iLoop].UserInt;
          // Sized from the CRM collection, so the response shows the option list as stored,
          // whatever the caller sent.
          AssignedUdfList[iLoop].Items = new Option[MxAssignedUdfList[iLoop].Items.Count];
          // jLoop walks the CRM Items and fills the new array at the same index. Example: three
          // stored options give an array of length three, filled at 0, 1 and 2 in the CRM's order.
          for (int jLoop = 0; jLoop < MxAssignedUdfList[iLoop].Items.Count; jLoop++)
          {
            // Each Option is a new wire object, and no Option from the request is reused, so
            // options the caller sent but the CRM does not hold disappear from the response.
            AssignedUdfList[iLoop].Items[jLoop] = new Option();
            AssignedUdfList[iLoop].Items[jLoop].Tag = MxAssignedUdfList[iLoop].Items[jLoop].Tag;
            AssignedUdfList[iLoop].Items[jLoop].Default = MxAssignedUdfList[iLoop].Items[jLoop].Default;
            AssignedUdfList[iLoop].Items[jLoop].Inactive = MxAssignedUdfList[iLoop].Items[jLoop].Inactive;
            AssignedUdfList[iLoop].Items[jLoop].AlternateSortValue = MxAssignedUdfList[iLoop].Items[jLoop].AlternateSortValue;
            AssignedUdfList[iLoop].Items[jLoop].FieldValue = MxAssignedUdfList[iLoop].Items[jLoop].FieldValue;
            AssignedUdfList[iLoop].Items[jLoop].DisplayValue = MxAssignedUdfList[iLoop].Items[jLoop].DisplayValue;
            // InternalOptionListId and OptionListId are copied as two separate values. This method
            // does not relate one to the other.
            AssignedUdfList[iLoop].Items[jLoop].InternalOptionListId = MxAssignedUdfList[iLoop].Items[jLoop].InternalOptionListId;
            AssignedUdfList[iLoop].Items[jLoop].OptionListId = MxAssignedUdfList[iLoop].Items[jLoop].OptionListId;
            AssignedUdfList[iLoop].Items[jLoop].OwnerAddressBook = MxAssignedUdfList[iLoop].Items[jLoop].OwnerAddressBook;
            AssignedUdfList[iLoop].Items[jLoop].Key = MxAssignedUdfList[iLoop].Items[jLoop].Key;
          }
          // The type, data type, folder and styles come from the CRM after saving, not from the
          // request.
          AssignedUdfList[iLoop].TypeId = MxAssignedUdfList[iLoop].TypeId;
          // DataType is copied as a value, but the Field branch below is chosen by the CRM field's
          // runtime type, not by DataType, so the two are not compared here.
          AssignedUdfList[iLoop].DataType = MxAssignedUdfList[iLoop].DataType;
          AssignedUdfList[iLoop].Owner = MxAssignedUdfList[iLoop].Owner;
          // Each assigned definition's key comes back here. An element sent without a key returns
          // with the key the CRM object holds after the save.
          AssignedUdfList[iLoop].Key = MxAssignedUdfList[iLoop].Key;
          AssignedUdfList[iLoop].Folder = MxAssignedUdfList[iLoop].Folder;
          AssignedUdfList[iLoop].FormulaStyle = MxAssignedUdfList[iLoop].FormulaStyle;
          AssignedUdfList[iLoop].YesNoStyle = MxAssignedUdfList[iLoop].YesNoStyle;
          // SingleSelect, like FormulaStyle and YesNoStyle, is never read from the request. It
          // appears only in the response.
          AssignedUdfList[iLoop].SingleSelect = MxAssignedUdfList[iLoop].SingleSelect;
          AssignedUdfList[iLoop].Inactive = MxAssignedUdfList[iLoop].Inactive;
          AssignedUdfList[iLoop].InInactiveFolder = MxAssignedUdfList[iLoop].InInactiveFolder;
          AssignedUdfList[iLoop].Mandatory = MxAssignedUdfList[iLoop].Mandatory;
          // This definition-level Modifiable is distinct from Field.Modifiable, which the input
          // loop tests before copying a value. Both are returned, so the client receives each
          // flag.
          AssignedUdfList[iLoop].Modifiable = MxAssignedUdfList[iLoop].Modifiable;
          AssignedUdfList[iLoop].FieldName = MxAssignedUdfList[iLoop].FieldName;
          AssignedUdfList[iLoop].Tag = MxAssignedUdfList[iLoop].Tag;
          // The field wrapper is rebuilt to match the CRM field's exact runtime type. Each branch
          // copies that type's own limits, such as minimum and maximum values, decimal places or
          // character counts, plus the properties every field shares.
          if (MxAssignedUdfList[iLoop].Field == null)
          {
            // A null Field stays null in the response. The GetType tests below run only when a
            // field exists, so they cannot fail on a null field.
            AssignedUdfList[iLoop].Field = null;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxInteger))
          {

            // A new wire object replaces whatever the caller sent, so no input value survives
            // unless the CRM returned it.
            AssignedUdfList[iLoop].Field = new MxInteger();
            ((MxInteger)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).Value;
            ((MxInteger)AssignedUdfList[iLoop].Field).MaximumValue = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).MaximumValue;
            ((MxInteger)AssignedUdfList[iLoop].Field).MinimumValue = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).MinimumValue;
            ((MxInteger)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).Key;
            ((MxInteger)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxInteger)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxInteger)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxInteger)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxInteger)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxInteger)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxInteger)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxInteger)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxInteger)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxInteger)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxString))
          {
            // String fields also return the user or group key rules and the character limits a
            // client needs for checking input.
            AssignedUdfList[iLoop].Field = new MxString();
            ((MxString)AssignedUdfList[iLoop].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).MustBeUserOrGroupKey;
            ((MxString)AssignedUdfList[iLoop].Field).MustBeUserKey = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).MustBeUserKey;
            ((MxString)AssignedUdfList[iLoop].Field).MaximumCharacters = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).MaximumCharacters;
            ((MxString)AssignedUdfList[iLoop].Field).MinimumCharacters = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).MinimumCharacters;
            ((MxString)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).Value;
            ((MxString)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).Key;
            ((MxString)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxString)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxString)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxString)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxString)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxString)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxString)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxString)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxString)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxString)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxBoolean))
          {
            // Boolean fields carry no limits, only the value and the shared properties.
            AssignedUdfList[iLoop].Field = new MxBoolean();
            ((MxBoolean)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).Value;
            ((MxBoolean)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).Key;
            ((MxBoolean)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxBoolean)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxBoolean)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxBoolean)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxBoolean)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxBoolean)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxBoolean)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxBoolean)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxBoolean)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxBoolean)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxDouble))
          {
            // DecimalPlaces is returned so clients can format the value the way the CRM stores it.
            AssignedUdfList[iLoop].Field = new MxDouble();
            ((MxDouble)AssignedUdfList[iLoop].Field).DecimalPlaces = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).DecimalPlaces;
            ((MxDouble)AssignedUdfList[iLoop].Field).MaximumValue = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).MaximumValue;
            ((MxDouble)AssignedUdfList[iLoop].Field).MinimumValue = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).MinimumValue;
            ((MxDouble)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).Value;
            ((MxDouble)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).Key;
            ((MxDouble)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxDouble)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxDouble)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxDouble)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxDouble)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxDouble)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxDouble)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxDouble)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxDouble)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxDouble)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxDateTime))
          {
            // The patterns are taken from the static CRM members, as in the list's own date
            // fields.
            AssignedUdfList[iLoop].Field = new MxDateTime();
            ((MxDateTime)AssignedUdfList[iLoop].Field).NullPossible = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).NullPossible;
            ((MxDateTime)AssignedUdfList[iLoop].Field).TimeValue = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).TimeValue;
            ((MxDateTime)AssignedUdfList[iLoop].Field).DateValue = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).DateValue;
            ((MxDateTime)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).Value;
            ((MxDateTime)AssignedUdfList[iLoop].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ((MxDateTime)AssignedUdfList[iLoop].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ((MxDateTime)AssignedUdfList[iLoop].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ((MxDateTime)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).Key;
            ((MxDateTime)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxDateTime)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxDateTime)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxDateTime)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxDateTime)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxDateTime)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxDateTime)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxDateTime)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxDateTime)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxDateTime)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxLong))
          {
            // Long fields carry the same limit properties as integer fields.
            AssignedUdfList[iLoop].Field = new MxLong();
            ((MxLong)AssignedUdfList[iLoop].Field).MaximumValue = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).MaximumValue;
            ((MxLong)AssignedUdfList[iLoop].Field).MinimumValue = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).MinimumValue;
            ((MxLong)AssignedUdfList[iLoop].Field).Value = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).Value;
            ((MxLong)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).Key;
            ((MxLong)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxLong)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxLong)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxLong)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxLong)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxLong)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxLong)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxLong)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxLong)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxLong)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else if (MxAssignedUdfList[iLoop].Field.GetType() == typeof(Valraria.Data.MxTable))
          {
            // Table fields return their full option list, rebuilt entry by entry.
            AssignedUdfList[iLoop].Field = new MxTable();
            ((MxTable)AssignedUdfList[iLoop].Field).Items = new Option[((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items.Count];
            // Same pattern as the definition's own options: the array is sized from the CRM
            // table's Count and filled by position, in the CRM's order.
            for (int jLoop = 0; jLoop < ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items.Count; jLoop++)
            {
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop] = new Option();
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].Tag = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].Tag;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].Default = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].Default;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].Inactive = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].Inactive;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].AlternateSortValue = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].AlternateSortValue;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].FieldValue = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].FieldValue;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].DisplayValue = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].DisplayValue;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].InternalOptionListId = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].InternalOptionListId;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].OptionListId = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].OptionListId;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].OwnerAddressBook = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].OwnerAddressBook;
              ((MxTable)AssignedUdfList[iLoop].Field).Items[jLoop].Key = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Items[jLoop].Key;
            }
            ((MxTable)AssignedUdfList[iLoop].Field).Key = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Key;
            ((MxTable)AssignedUdfList[iLoop].Field).OptionListDefined = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).OptionListDefined;
            ((MxTable)AssignedUdfList[iLoop].Field).OptionListExclusive = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).OptionListExclusive;
            ((MxTable)AssignedUdfList[iLoop].Field).Mandatory = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Mandatory;
            ((MxTable)AssignedUdfList[iLoop].Field).OptionListId = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).OptionListId;
            ((MxTable)AssignedUdfList[iLoop].Field).ResourceId = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).ResourceId;
            ((MxTable)AssignedUdfList[iLoop].Field).Modifiable = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Modifiable;
            ((MxTable)AssignedUdfList[iLoop].Field).FieldLabel = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).FieldLabel;
            ((MxTable)AssignedUdfList[iLoop].Field).FieldName = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).FieldName;
            ((MxTable)AssignedUdfList[iLoop].Field).Tag = ((Valraria.Data.MxTable)MxAssignedUdfList[iLoop].Field).Tag;
          }
          else
          {
            // This branch does not create a new wrapper. It writes the shared properties into
            // whatever Field the new UdfDefinition's constructor provides.
            AssignedUdfList[iLoop].Field.Key = MxAssignedUdfList[iLoop].Field.Key;
            // These assignments go through the base field type, so no cast is needed, and
            // type-specific values of the CRM field are not copied.
            AssignedUdfList[iLoop].Field.OptionListDefined = MxAssignedUdfList[iLoop].Field.OptionListDefined;
            AssignedUdfList[iLoop].Field.OptionListExclusive = MxAssignedUdfList[iLoop].Field.OptionListExclusive;
            AssignedUdfList[iLoop].Field.Mandatory = MxAssignedUdfList[iLoop].Field.Mandatory;
            AssignedUdfList[iLoop].Field.OptionListId = MxAssignedUdfList[iLoop].Field.OptionListId;
            AssignedUdfList[iLoop].Field.ResourceId = MxAssignedUdfList[iLoop].Field.ResourceId;
            AssignedUdfList[iLoop].Field.Modifiable = MxAssignedUdfList[iLoop].Field.Modifiable;
            AssignedUdfList[iLoop].Field.FieldLabel = MxAssignedUdfList[iLoop].Field.FieldLabel;
            AssignedUdfList[iLoop].Field.FieldName = MxAssignedUdfList[iLoop].Field.FieldName;
            AssignedUdfList[iLoop].Field.Tag = MxAssignedUdfList[iLoop].Field.Tag;
          }
        }
      }
    }
    catch (Valraria.Data.MxException ex)
    {
      // Only CRM errors are reported this way. The CRM's message and detail are passed through
      // unchanged.
      status = false;
      // A new ErrorMessage is built only here, so a non-null errMsg on return always comes with a
      // false result.
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    // true unless the MxException handler ran.
    return status;
  }
}
