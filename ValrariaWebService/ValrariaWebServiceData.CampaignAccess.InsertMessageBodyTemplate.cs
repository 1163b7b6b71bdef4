/*
 * Exposes one SOAP web method that inserts a message body template, or a message body item,
 * through a CampaignAccess object opened from the caller's login string. The method first maps the
 * incoming wire object onto a freshly built data-layer object of the matching kind. It copies only
 * the fields that the new object marks as Modifiable, then hands the object to
 * InsertMessageBodyTemplate together with the data string. After the insert it copies every
 * field's value, key, tag and constraint metadata back onto the wire object, so the caller sees
 * the resulting state through the ref parameter. An MxException anywhere in the try block becomes
 * a false result plus an ErrorMessage; other exception types are not caught here.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region Campaign Access

    /// <summary>
    /// Returns true with errMsg null when the insert and the write-back both finish, and false with
    /// errMsg filled when an MxException is thrown. The ref parameter is both input and output: its
    /// runtime type picks the branch, its fields feed the insert, and it is overwritten afterwards.
    /// A null messageBodyTemplate makes GetType throw a NullReferenceException, which is not an
    /// MxException and so never reaches errMsg. The data string is passed through untouched to
    /// InsertMessageBodyTemplate.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessInsertMessageBodyTemplate(string sLoginString, ref MessageBodyTemplate messageBodyTemplate, string data, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler sets it to false, so every path that
        // reaches the return without entering that handler reports true.
        bool bResult = true;
        // An out parameter must be assigned on every path before return; null here is what a
        // caller sees on success.
        errMsg = null;
        // Opening the access object, the copy-in, the insert and the write-back all sit inside one
        // try. A failure at any step therefore skips every later step, including the write-back,
        // and the caller's object keeps whatever state it had reached at that point.
        try
        {
            // Both this object and the CampaignAccess below are locals of this call, so nothing
            // built here is kept between requests.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The login string goes straight to CreateCampaignAccess with no checking in this
            // method. Any MxException raised there for a bad login is reported through errMsg like
            // any other failure.
            CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // Set before the insert, so it is in effect while InsertMessageBodyTemplate runs. The
            // FieldLabel values copied back further down are read after the insert ran with this
            // setting.
            campaignAccess.PopulateFieldLabels = false; //true.Assume web sercice is use with care
            // The unqualified MessageBodyTemplate and MessageBodyItem types are the service's own
            // wire types. They are separate from the Valraria.Data types, which are always
            // written out in full here, so each field has to be copied by hand in both directions.
            Valraria.Data.MessageBodyTemplate messageBodyTemplateAdd;
            //cast to MessageBodyItem if appropriate
            if (messageBodyTemplate.GetType() == typeof(MessageBodyItem))
            {
                // The object is built fresh rather than loaded, so its own Modifiable flags and
                // default values, not the client's, decide which incoming fields are taken below.
                messageBodyTemplateAdd = new Valraria.Data.MessageBodyItem();
                // Only a key with at least one character is pushed in through ResetKey; a null or
                // zero-length key leaves the new object with its own key. For example, a client
                // sending "" ends up with whatever key the data-layer object holds after the
                // insert, because Key is copied back at the very end.
                if (((MessageBodyItem)messageBodyTemplate).Key != null && ((MessageBodyItem)messageBodyTemplate).Key.Length > 0)
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).ResetKey(((MessageBodyItem)messageBodyTemplate).Key);
                // Name is taken from the client only if the freshly built object reports it as
                // Modifiable. Otherwise both the client's Name value and its Tag are ignored, and
                // the new object's default stays in place.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Modifiable)
                {
                    // A null Value counts as not supplied and leaves the default, but the Tag on
                    // the next line is copied even when Value is null. So a client sending Value
                    // null with a Tag set changes only the tag.
                    if (((MessageBodyItem)messageBodyTemplate).Name.Value != null)
                        ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Value = ((MessageBodyItem)messageBodyTemplate).Name.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Tag = ((MessageBodyItem)messageBodyTemplate).Name.Tag;
                }
                // Same rule as Name: the Modifiable flag on the new object gates the copy, a null
                // Value keeps the default, and Tag is always taken inside the gate.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Modifiable)
                {
                    // Only Value is tested for null; the Extension sub-object itself is
                    // dereferenced directly, so a wire object missing it throws a
                    // NullReferenceException rather than an MxException.
                    if (((MessageBodyItem)messageBodyTemplate).Extension.Value != null)
                        ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Value = ((MessageBodyItem)messageBodyTemplate).Extension.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Tag = ((MessageBodyItem)messageBodyTemplate).Extension.Tag;
                }
                // Description follows the same Modifiable gate and null-Value rule as Name and
                // Extension.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Modifiable)
                {
                    if (((MessageBodyItem)messageBodyTemplate).Description.Value != null)
                        ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Value = ((MessageBodyItem)messageBodyTemplate).Description.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Tag = ((MessageBodyItem)messageBodyTemplate).Description.Tag;
                }
                // Owner follows the same gate and null-Value rule. The separate OwnerAddressBook
                // property is handled after Size and sits outside any Modifiable check.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Modifiable)
                {
                    if (((MessageBodyItem)messageBodyTemplate).Owner.Value != null)
                        ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Value = ((MessageBodyItem)messageBodyTemplate).Owner.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Tag = ((MessageBodyItem)messageBodyTemplate).Owner.Tag;
                }
                // Unlike the four fields above, Status.Value is copied with no null check.
                // Whenever Status is Modifiable, whatever the client's object holds replaces the
                // new object's value, even if the client never set it.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Modifiable)
                {
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Value = ((MessageBodyItem)messageBodyTemplate).Status.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Tag = ((MessageBodyItem)messageBodyTemplate).Status.Tag;
                }
                // Size is handled like Status: Value and Tag are copied together with no null
                // check, but only when the new object's Size is Modifiable.
                if (((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Modifiable)
                {
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Value = ((MessageBodyItem)messageBodyTemplate).Size.Value;
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Tag = ((MessageBodyItem)messageBodyTemplate).Size.Tag;
                }
                // OwnerAddressBook has no Modifiable flag in front of it. A non-null client value
                // is always taken, and a null one leaves the new object's value unchanged.
                if ( ((MessageBodyItem)messageBodyTemplate).OwnerAddressBook != null )
                    ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).OwnerAddressBook = ((MessageBodyItem)messageBodyTemplate).OwnerAddressBook;
            }
            else
            {
                // Any wire object whose runtime type is not exactly MessageBodyItem lands here,
                // because the test above compares exact types rather than assignability.
                messageBodyTemplateAdd = new Valraria.Data.MessageBodyTemplate();
                // Same key rule as the item branch: only a non-empty key replaces the key of the
                // fresh object.
                if (messageBodyTemplate.Key != null && messageBodyTemplate.Key.Length > 0)
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).ResetKey(messageBodyTemplate.Key);
                // The gating matches the item branch, with the new object's Modifiable flags
                // deciding which client fields are used. The casts here restate the declared type
                // of messageBodyTemplateAdd.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Modifiable)
                {
                    // Null means keep the default; Tag is still copied inside the gate.
                    if (messageBodyTemplate.Name.Value != null)
                        ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Value = messageBodyTemplate.Name.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Tag = messageBodyTemplate.Name.Tag;
                }
                // Extension uses the same gate and null-Value rule, with Tag always copied when
                // the gate is open.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Modifiable)
                {
                    if (messageBodyTemplate.Extension.Value != null)
                        ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Value = messageBodyTemplate.Extension.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Tag = messageBodyTemplate.Extension.Tag;
                }
                // Description uses the same gate and null-Value rule as Name.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Modifiable)
                {
                    if (messageBodyTemplate.Description.Value != null)
                        ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Value = messageBodyTemplate.Description.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Tag = messageBodyTemplate.Description.Tag;
                }
                // Owner uses the same gate; OwnerAddressBook is handled separately below.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Modifiable)
                {
                    if (messageBodyTemplate.Owner.Value != null)
                        ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Value = messageBodyTemplate.Owner.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Tag = messageBodyTemplate.Owner.Tag;
                }
                // Status.Value has no null check, matching the item branch.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Modifiable)
                {
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Value = messageBodyTemplate.Status.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Tag = messageBodyTemplate.Status.Tag;
                }
                // Size is copied in the same way as Status.
                if (((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Modifiable)
                {
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Value = messageBodyTemplate.Size.Value;
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Tag = messageBodyTemplate.Size.Tag;
                }
                // OwnerAddressBook is taken whenever it is non-null, regardless of any Modifiable
                // flag.
                if (messageBodyTemplate.OwnerAddressBook != null)
                    ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).OwnerAddressBook = messageBodyTemplate.OwnerAddressBook;
            }
            // The data-layer object is passed, not the wire object, so whatever this call leaves
            // on it is what the write-back reports. If the call throws an MxException, the
            // write-back is skipped and the wire object stays exactly as the client sent it.
            campaignAccess.InsertMessageBodyTemplate(messageBodyTemplateAdd, data);
            // This test sees the object created above. The local is passed by value and never
            // reassigned, so this branch always matches the first test, which is why casting the
            // wire object to MessageBodyItem inside is valid. Each sub-field is copied back in
            // full: flags, limits, option list settings, resource id, field label and name, Value,
            // Key and Tag, followed by ItemType, OwnerAddressBook and the object's own Key. Unlike
            // the copy-in, nothing here is gated, so the caller gets values even for fields it was
            // not allowed to set.
            if (messageBodyTemplateAdd.GetType() == typeof(Valraria.Data.MessageBodyItem))
            {
                ((MessageBodyItem)messageBodyTemplate).Name.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Name.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Name.MustBeUserKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Name.MaximumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Name.MinimumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Name.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Value;
                ((MessageBodyItem)messageBodyTemplate).Name.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Key;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Name.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Name.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Name.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Name.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Name.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Name.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Name.Tag;
                ((MessageBodyItem)messageBodyTemplate).Extension.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Extension.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Extension.MustBeUserKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Extension.MaximumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Extension.MinimumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Extension.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Value;
                ((MessageBodyItem)messageBodyTemplate).Extension.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Key;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Extension.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Extension.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Extension.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Extension.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Extension.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Extension.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Extension.Tag;
                ((MessageBodyItem)messageBodyTemplate).Description.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Description.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Description.MustBeUserKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Description.MaximumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Description.MinimumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Description.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Value;
                ((MessageBodyItem)messageBodyTemplate).Description.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Key;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Description.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Description.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Description.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Description.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Description.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Description.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Description.Tag;
                ((MessageBodyItem)messageBodyTemplate).Owner.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Owner.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.MustBeUserOrGroupKey;
                ((MessageBodyItem)messageBodyTemplate).Owner.MustBeUserKey = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.MustBeUserKey;
                ((MessageBodyItem)messageBodyTemplate).Owner.MaximumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.MaximumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Owner.MinimumCharacters = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.MinimumCharacters;
                ((MessageBodyItem)messageBodyTemplate).Owner.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Value;
                ((MessageBodyItem)messageBodyTemplate).Owner.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Key;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Owner.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Owner.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Owner.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Owner.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Owner.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Owner.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Owner.Tag;
                ((MessageBodyItem)messageBodyTemplate).Status.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Status.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Value;
                ((MessageBodyItem)messageBodyTemplate).Status.MaximumValue = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.MaximumValue;
                ((MessageBodyItem)messageBodyTemplate).Status.MinimumValue = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.MinimumValue;
                ((MessageBodyItem)messageBodyTemplate).Status.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Key;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Status.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Status.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Status.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Status.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Status.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Status.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Status.Tag;
                ((MessageBodyItem)messageBodyTemplate).Size.Modifiable = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Modifiable;
                ((MessageBodyItem)messageBodyTemplate).Size.Value = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Value;
                ((MessageBodyItem)messageBodyTemplate).Size.MaximumValue = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.MaximumValue;
                ((MessageBodyItem)messageBodyTemplate).Size.MinimumValue = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.MinimumValue;
                ((MessageBodyItem)messageBodyTemplate).Size.Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Key;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListDefined = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.OptionListDefined;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListExclusive = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.OptionListExclusive;
                ((MessageBodyItem)messageBodyTemplate).Size.Mandatory = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Mandatory;
                ((MessageBodyItem)messageBodyTemplate).Size.OptionListId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.OptionListId;
                ((MessageBodyItem)messageBodyTemplate).Size.ResourceId = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.ResourceId;
                ((MessageBodyItem)messageBodyTemplate).Size.FieldLabel = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.FieldLabel;
                ((MessageBodyItem)messageBodyTemplate).Size.FieldName = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.FieldName;
                ((MessageBodyItem)messageBodyTemplate).Size.Tag = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Size.Tag;
                ((MessageBodyItem)messageBodyTemplate).ItemType = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).ItemType;
                ((MessageBodyItem)messageBodyTemplate).OwnerAddressBook = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).OwnerAddressBook;
                ((MessageBodyItem)messageBodyTemplate).Key = ((Valraria.Data.MessageBodyItem)messageBodyTemplateAdd).Key;
            }
            else
            {
                // The template branch mirrors the item write-back field for field. Each sub-object
                // receives the data layer's flags after the insert, so the caller sees which
                // fields the data layer treats as Modifiable on this object.
                messageBodyTemplate.Name.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Modifiable;
                // The key-type flags and character limits below are only read back; the copy-in
                // never sends them, so client values for them have no effect on the insert.
                messageBodyTemplate.Name.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.MustBeUserOrGroupKey;
                messageBodyTemplate.Name.MustBeUserKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.MustBeUserKey;
                messageBodyTemplate.Name.MaximumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.MaximumCharacters;
                messageBodyTemplate.Name.MinimumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.MinimumCharacters;
                // Value is overwritten without a null check, so a null on the data-layer side
                // replaces whatever the client sent.
                messageBodyTemplate.Name.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Value;
                // The sub-field Key is only reported back; the copy-in never reads it from the
                // client.
                messageBodyTemplate.Name.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Key;
                // Option list settings, Mandatory and ResourceId also flow in one direction only,
                // from the data-layer object to the caller.
                messageBodyTemplate.Name.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.OptionListDefined;
                messageBodyTemplate.Name.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.OptionListExclusive;
                messageBodyTemplate.Name.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Mandatory;
                messageBodyTemplate.Name.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.OptionListId;
                messageBodyTemplate.Name.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.ResourceId;
                // FieldLabel is read after the insert ran with PopulateFieldLabels set to false.
                messageBodyTemplate.Name.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.FieldLabel;
                messageBodyTemplate.Name.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.FieldName;
                // Tag went in only when Name was Modifiable, but it comes back in every case.
                messageBodyTemplate.Name.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Name.Tag;
                // Extension block: same properties in the same order as Name.
                messageBodyTemplate.Extension.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Modifiable;
                messageBodyTemplate.Extension.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.MustBeUserOrGroupKey;
                messageBodyTemplate.Extension.MustBeUserKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.MustBeUserKey;
                messageBodyTemplate.Extension.MaximumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.MaximumCharacters;
                messageBodyTemplate.Extension.MinimumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.MinimumCharacters;
                // As with Name, a null Value from the data layer overwrites the client's value.
                messageBodyTemplate.Extension.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Value;
                messageBodyTemplate.Extension.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Key;
                messageBodyTemplate.Extension.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.OptionListDefined;
                messageBodyTemplate.Extension.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.OptionListExclusive;
                messageBodyTemplate.Extension.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Mandatory;
                messageBodyTemplate.Extension.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.OptionListId;
                messageBodyTemplate.Extension.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.ResourceId;
                messageBodyTemplate.Extension.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.FieldLabel;
                messageBodyTemplate.Extension.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.FieldName;
                messageBodyTemplate.Extension.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Extension.Tag;
                // Description block, same pattern as Name and Extension.
                messageBodyTemplate.Description.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Modifiable;
                messageBodyTemplate.Description.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.MustBeUserOrGroupKey;
                messageBodyTemplate.Description.MustBeUserKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.MustBeUserKey;
                messageBodyTemplate.Description.MaximumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.MaximumCharacters;
                messageBodyTemplate.Description.MinimumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.MinimumCharacters;
                messageBodyTemplate.Description.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Value;
                messageBodyTemplate.Description.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Key;
                messageBodyTemplate.Description.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.OptionListDefined;
                messageBodyTemplate.Description.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.OptionListExclusive;
                messageBodyTemplate.Description.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Mandatory;
                messageBodyTemplate.Description.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.OptionListId;
                messageBodyTemplate.Description.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.ResourceId;
                messageBodyTemplate.Description.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.FieldLabel;
                messageBodyTemplate.Description.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.FieldName;
                messageBodyTemplate.Description.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Description.Tag;
                // Owner block, same pattern; OwnerAddressBook is a separate property copied near
                // the end.
                messageBodyTemplate.Owner.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Modifiable;
                messageBodyTemplate.Owner.MustBeUserOrGroupKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.MustBeUserOrGroupKey;
                messageBodyTemplate.Owner.MustBeUserKey = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.MustBeUserKey;
                messageBodyTemplate.Owner.MaximumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.MaximumCharacters;
                messageBodyTemplate.Owner.MinimumCharacters = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.MinimumCharacters;
                messageBodyTemplate.Owner.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Value;
                messageBodyTemplate.Owner.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Key;
                messageBodyTemplate.Owner.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.OptionListDefined;
                messageBodyTemplate.Owner.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.OptionListExclusive;
                messageBodyTemplate.Owner.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Mandatory;
                messageBodyTemplate.Owner.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.OptionListId;
                messageBodyTemplate.Owner.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.ResourceId;
                messageBodyTemplate.Owner.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.FieldLabel;
                messageBodyTemplate.Owner.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.FieldName;
                messageBodyTemplate.Owner.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Owner.Tag;
                // Status and Size carry MaximumValue and MinimumValue in place of the character
                // limits, and they have no user or group key flags, so their blocks are shorter.
                messageBodyTemplate.Status.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Modifiable;
                // Value goes back unconditionally, just as it came in without a null check.
                messageBodyTemplate.Status.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Value;
                messageBodyTemplate.Status.MaximumValue = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.MaximumValue;
                messageBodyTemplate.Status.MinimumValue = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.MinimumValue;
                messageBodyTemplate.Status.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Key;
                messageBodyTemplate.Status.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.OptionListDefined;
                messageBodyTemplate.Status.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.OptionListExclusive;
                messageBodyTemplate.Status.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Mandatory;
                messageBodyTemplate.Status.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.OptionListId;
                messageBodyTemplate.Status.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.ResourceId;
                messageBodyTemplate.Status.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.FieldLabel;
                messageBodyTemplate.Status.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.FieldName;
                messageBodyTemplate.Status.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Status.Tag;
                // Size block, same shape as Status.
                messageBodyTemplate.Size.Modifiable = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Modifiable;
                messageBodyTemplate.Size.Value = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Value;
                messageBodyTemplate.Size.MaximumValue = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.MaximumValue;
                messageBodyTemplate.Size.MinimumValue = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.MinimumValue;
                messageBodyTemplate.Size.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Key;
                messageBodyTemplate.Size.OptionListDefined = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.OptionListDefined;
                messageBodyTemplate.Size.OptionListExclusive = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.OptionListExclusive;
                messageBodyTemplate.Size.Mandatory = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Mandatory;
                messageBodyTemplate.Size.OptionListId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.OptionListId;
                messageBodyTemplate.Size.ResourceId = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.ResourceId;
                messageBodyTemplate.Size.FieldLabel = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.FieldLabel;
                messageBodyTemplate.Size.FieldName = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.FieldName;
                messageBodyTemplate.Size.Tag = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Size.Tag;
                // ItemType is never sent in; it is only reported back from the data-layer object.
                messageBodyTemplate.ItemType = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).ItemType;
                // Copied back unconditionally, so a null from the data layer clears the client's
                // value, even though a null from the client was ignored on the way in.
                messageBodyTemplate.OwnerAddressBook = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).OwnerAddressBook;
                // The object's own Key comes last. A caller that sent an empty key reads here the
                // key the data-layer object holds after the insert.
                messageBodyTemplate.Key = ((Valraria.Data.MessageBodyTemplate)messageBodyTemplateAdd).Key;
            }
        }
        catch (MxException exx)
        {
            // Only MxException is mapped to a false result; other exception types are not caught
            // by this handler.
            bResult = false;
            // A new ErrorMessage is created only on this path, so errMsg is non-null exactly when
            // this handler ran.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception as they are, with no further
            // formatting.
            errMsg.Detail = exx.ErrorDetail;
            errMsg.Message = exx.ErrorMessage;
        }
        // A true result means the insert and the full write-back both completed without an
        // MxException.
        return bResult;
    }
    #endregion
}
