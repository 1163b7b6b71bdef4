/*
 * Exposes a SOAP web method that reads the notes of one campaign through the Valraria.Data library
 * and returns them as the service's own serializable note objects. The login string opens a
 * campaign access object from the address book master, and the campaign key selects the note list.
 * Each list element is then copied member by member into a new array that is passed back by
 * reference. Elements whose runtime type is exactly Valraria.Data.DefaultNote become wire
 * DefaultNote objects, null elements stay null, and every other element becomes a plain wire Note.
 * An MxException becomes a false return plus an ErrorMessage instead of leaving the method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with errMsg null when the list was read and copied, or false with errMsg filled
    /// when an MxException was thrown. The note array travels in ReturnValue, not in the return
    /// value, so callers must check the bool before trusting the array. Because ReturnValue is
    /// passed by ref, any array the caller sends in is replaced once the copy starts. It keeps the
    /// caller's value only if the failure happens before the new array is allocated.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadNoteList(string sLoginString, string sCampaignKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler turns it to false. Any other
        // exception type leaves the method without reaching the return below.
        bool bRet = true;
        // The out parameter must be assigned on every path before returning. Null here is what
        // tells the caller that no error occurred.
        errMsg = null;
        // Everything that talks to the data library is inside this block so that its MxException
        // failures are reported through errMsg. Other exception types are not caught here.
        try
        {
            // The master is fetched fresh on each call and is used here only to create the
            // campaign access object.
            AddressBookMaster aIf = GetAddressBookMaster();
            // The access object is bound to the caller's login string. If creating it throws an
            // MxException, no array is allocated and ReturnValue keeps whatever the caller passed
            // in.
            CampaignAccess ca = aIf.CreateCampaignAccess(sLoginString);
            // Set before ReadNoteList so that the read runs with this setting. The FieldLabel
            // members copied below hold whatever the source objects contain under it.
            ca.PopulateFieldLabels = false;

            // The list is read once and then only indexed. The loop below needs nl to be non-null,
            // because nl.Count is read with no null check and a NullReferenceException is not
            // caught by the MxException handler.
            NoteList nl = ca.ReadNoteList(sCampaignKey);
            // The result has exactly as many slots as the source list, and element i always lands
            // in slot i, so order is kept. An empty list gives a zero-length array and a true
            // return.
            ReturnValue = new Note[nl.Count];
            // nl.Count is read again on each pass. The list is not modified inside the loop, so
            // this matches the array length set just above.
            for (int i = 0; i < nl.Count; i++)
            {
                // The null test comes first so that GetType is never called on a null element, and
                // a null source element becomes a null slot. The type test is an exact match, not
                // an "is" check. A class derived from Valraria.Data.DefaultNote therefore goes to
                // the plain Note branch and keeps only the Note members. For example, a list of
                // [DefaultNote, null, Note] yields [wire DefaultNote, null, wire Note].
                if (nl[i] == null)
                    ReturnValue[i] = null;
                else if (nl[i].GetType() == typeof(Valraria.Data.DefaultNote))
                {
                    // The unqualified DefaultNote and Note created here are the service's own wire
                    // types, not the Valraria.Data classes. The source is always named with the
                    // full Valraria.Data prefix to keep the two apart. Creating the DefaultNote
                    // first keeps the default/ordinary split visible to the client, because the
                    // element's runtime type is what gets serialized. Every line below casts both
                    // sides again, and they rely on this assignment having happened.
                    ReturnValue[i] = new DefaultNote();
                    (ReturnValue[i] as DefaultNote).RecordId.Value = (nl[i] as Valraria.Data.DefaultNote).RecordId.Value;
                    (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = (nl[i] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = (nl[i] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.Key = (nl[i] as Valraria.Data.DefaultNote).RecordId.Key;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).RecordId.Mandatory = (nl[i] as Valraria.Data.DefaultNote).RecordId.Mandatory;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListId = (nl[i] as Valraria.Data.DefaultNote).RecordId.OptionListId;
                    (ReturnValue[i] as DefaultNote).RecordId.ResourceId = (nl[i] as Valraria.Data.DefaultNote).RecordId.ResourceId;
                    (ReturnValue[i] as DefaultNote).RecordId.Modifiable = (nl[i] as Valraria.Data.DefaultNote).RecordId.Modifiable;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldName = (nl[i] as Valraria.Data.DefaultNote).RecordId.FieldName;
                    (ReturnValue[i] as DefaultNote).RecordId.Tag = (nl[i] as Valraria.Data.DefaultNote).RecordId.Tag;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.Value = (nl[i] as Valraria.Data.DefaultNote).Owner.Value;
                    (ReturnValue[i] as DefaultNote).Owner.Key = (nl[i] as Valraria.Data.DefaultNote).Owner.Key;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Owner.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Owner.Mandatory;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Owner.OptionListId;
                    (ReturnValue[i] as DefaultNote).Owner.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Owner.ResourceId;
                    (ReturnValue[i] as DefaultNote).Owner.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Owner.Modifiable;
                    (ReturnValue[i] as DefaultNote).Owner.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Owner.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Owner.FieldName = (nl[i] as Valraria.Data.DefaultNote).Owner.FieldName;
                    (ReturnValue[i] as DefaultNote).Owner.Tag = (nl[i] as Valraria.Data.DefaultNote).Owner.Tag;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Value = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.Value;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Key = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.Key;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Tag = (nl[i] as Valraria.Data.DefaultNote).ReadAccess.Tag;
                    (ReturnValue[i] as DefaultNote).Type.Value = (nl[i] as Valraria.Data.DefaultNote).Type.Value;
                    (ReturnValue[i] as DefaultNote).Type.MaximumValue = (nl[i] as Valraria.Data.DefaultNote).Type.MaximumValue;
                    (ReturnValue[i] as DefaultNote).Type.MinimumValue = (nl[i] as Valraria.Data.DefaultNote).Type.MinimumValue;
                    (ReturnValue[i] as DefaultNote).Type.Key = (nl[i] as Valraria.Data.DefaultNote).Type.Key;
                    (ReturnValue[i] as DefaultNote).Type.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Type.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Type.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Type.Mandatory;
                    (ReturnValue[i] as DefaultNote).Type.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Type.OptionListId;
                    (ReturnValue[i] as DefaultNote).Type.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Type.ResourceId;
                    (ReturnValue[i] as DefaultNote).Type.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Type.Modifiable;
                    (ReturnValue[i] as DefaultNote).Type.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Type.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Type.FieldName = (nl[i] as Valraria.Data.DefaultNote).Type.FieldName;
                    (ReturnValue[i] as DefaultNote).Type.Tag = (nl[i] as Valraria.Data.DefaultNote).Type.Tag;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.Value = (nl[i] as Valraria.Data.DefaultNote).TypeName.Value;
                    (ReturnValue[i] as DefaultNote).TypeName.Key = (nl[i] as Valraria.Data.DefaultNote).TypeName.Key;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).TypeName.Mandatory = (nl[i] as Valraria.Data.DefaultNote).TypeName.Mandatory;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListId = (nl[i] as Valraria.Data.DefaultNote).TypeName.OptionListId;
                    (ReturnValue[i] as DefaultNote).TypeName.ResourceId = (nl[i] as Valraria.Data.DefaultNote).TypeName.ResourceId;
                    (ReturnValue[i] as DefaultNote).TypeName.Modifiable = (nl[i] as Valraria.Data.DefaultNote).TypeName.Modifiable;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldName = (nl[i] as Valraria.Data.DefaultNote).TypeName.FieldName;
                    (ReturnValue[i] as DefaultNote).TypeName.Tag = (nl[i] as Valraria.Data.DefaultNote).TypeName.Tag;
                    (ReturnValue[i] as DefaultNote).DateTime.NullPossible = (nl[i] as Valraria.Data.DefaultNote).DateTime.NullPossible;
                    (ReturnValue[i] as DefaultNote).DateTime.TimeValue = (nl[i] as Valraria.Data.DefaultNote).DateTime.TimeValue;
                    (ReturnValue[i] as DefaultNote).DateTime.DateValue = (nl[i] as Valraria.Data.DefaultNote).DateTime.DateValue;
                    (ReturnValue[i] as DefaultNote).DateTime.Value = (nl[i] as Valraria.Data.DefaultNote).DateTime.Value;
                    (ReturnValue[i] as DefaultNote).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    (ReturnValue[i] as DefaultNote).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[i] as DefaultNote).DateTime.Key = (nl[i] as Valraria.Data.DefaultNote).DateTime.Key;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).DateTime.Mandatory = (nl[i] as Valraria.Data.DefaultNote).DateTime.Mandatory;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListId = (nl[i] as Valraria.Data.DefaultNote).DateTime.OptionListId;
                    (ReturnValue[i] as DefaultNote).DateTime.ResourceId = (nl[i] as Valraria.Data.DefaultNote).DateTime.ResourceId;
                    (ReturnValue[i] as DefaultNote).DateTime.Modifiable = (nl[i] as Valraria.Data.DefaultNote).DateTime.Modifiable;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldName = (nl[i] as Valraria.Data.DefaultNote).DateTime.FieldName;
                    (ReturnValue[i] as DefaultNote).DateTime.Tag = (nl[i] as Valraria.Data.DefaultNote).DateTime.Tag;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.Value = (nl[i] as Valraria.Data.DefaultNote).Creator.Value;
                    (ReturnValue[i] as DefaultNote).Creator.Key = (nl[i] as Valraria.Data.DefaultNote).Creator.Key;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Creator.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Creator.Mandatory;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Creator.OptionListId;
                    (ReturnValue[i] as DefaultNote).Creator.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Creator.ResourceId;
                    (ReturnValue[i] as DefaultNote).Creator.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Creator.Modifiable;
                    (ReturnValue[i] as DefaultNote).Creator.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Creator.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Creator.FieldName = (nl[i] as Valraria.Data.DefaultNote).Creator.FieldName;
                    (ReturnValue[i] as DefaultNote).Creator.Tag = (nl[i] as Valraria.Data.DefaultNote).Creator.Tag;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.Value = (nl[i] as Valraria.Data.DefaultNote).Category.Value;
                    (ReturnValue[i] as DefaultNote).Category.Key = (nl[i] as Valraria.Data.DefaultNote).Category.Key;
                    (ReturnValue[i] as DefaultNote).Category.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Category.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Category.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Category.Mandatory;
                    (ReturnValue[i] as DefaultNote).Category.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Category.OptionListId;
                    (ReturnValue[i] as DefaultNote).Category.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Category.ResourceId;
                    (ReturnValue[i] as DefaultNote).Category.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Category.Modifiable;
                    (ReturnValue[i] as DefaultNote).Category.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Category.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Category.FieldName = (nl[i] as Valraria.Data.DefaultNote).Category.FieldName;
                    (ReturnValue[i] as DefaultNote).Category.Tag = (nl[i] as Valraria.Data.DefaultNote).Category.Tag;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.Value = (nl[i] as Valraria.Data.DefaultNote).Text.Value;
                    (ReturnValue[i] as DefaultNote).Text.Key = (nl[i] as Valraria.Data.DefaultNote).Text.Key;
                    (ReturnValue[i] as DefaultNote).Text.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Text.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Text.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Text.Mandatory;
                    (ReturnValue[i] as DefaultNote).Text.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Text.OptionListId;
                    (ReturnValue[i] as DefaultNote).Text.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Text.ResourceId;
                    (ReturnValue[i] as DefaultNote).Text.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Text.Modifiable;
                    (ReturnValue[i] as DefaultNote).Text.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Text.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Text.FieldName = (nl[i] as Valraria.Data.DefaultNote).Text.FieldName;
                    (ReturnValue[i] as DefaultNote).Text.Tag = (nl[i] as Valraria.Data.DefaultNote).Text.Tag;
                    (ReturnValue[i] as DefaultNote).RichText.MustBeUserOrGroupKey = (nl[i] as Valraria.Data.DefaultNote).RichText.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).RichText.MustBeUserKey = (nl[i] as Valraria.Data.DefaultNote).RichText.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).RichText.MaximumCharacters = (nl[i] as Valraria.Data.DefaultNote).RichText.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).RichText.MinimumCharacters = (nl[i] as Valraria.Data.DefaultNote).RichText.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).RichText.Value = (nl[i] as Valraria.Data.DefaultNote).RichText.Value;
                    (ReturnValue[i] as DefaultNote).RichText.Key = (nl[i] as Valraria.Data.DefaultNote).RichText.Key;
                    (ReturnValue[i] as DefaultNote).RichText.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).RichText.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).RichText.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).RichText.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).RichText.Mandatory = (nl[i] as Valraria.Data.DefaultNote).RichText.Mandatory;
                    (ReturnValue[i] as DefaultNote).RichText.OptionListId = (nl[i] as Valraria.Data.DefaultNote).RichText.OptionListId;
                    (ReturnValue[i] as DefaultNote).RichText.ResourceId = (nl[i] as Valraria.Data.DefaultNote).RichText.ResourceId;
                    (ReturnValue[i] as DefaultNote).RichText.Modifiable = (nl[i] as Valraria.Data.DefaultNote).RichText.Modifiable;
                    (ReturnValue[i] as DefaultNote).RichText.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).RichText.FieldLabel;
                    (ReturnValue[i] as DefaultNote).RichText.FieldName = (nl[i] as Valraria.Data.DefaultNote).RichText.FieldName;
                    (ReturnValue[i] as DefaultNote).RichText.Tag = (nl[i] as Valraria.Data.DefaultNote).RichText.Tag;
                    (ReturnValue[i] as DefaultNote).Important.Value = (nl[i] as Valraria.Data.DefaultNote).Important.Value;
                    (ReturnValue[i] as DefaultNote).Important.Key = (nl[i] as Valraria.Data.DefaultNote).Important.Key;
                    (ReturnValue[i] as DefaultNote).Important.OptionListDefined = (nl[i] as Valraria.Data.DefaultNote).Important.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Important.OptionListExclusive = (nl[i] as Valraria.Data.DefaultNote).Important.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Important.Mandatory = (nl[i] as Valraria.Data.DefaultNote).Important.Mandatory;
                    (ReturnValue[i] as DefaultNote).Important.OptionListId = (nl[i] as Valraria.Data.DefaultNote).Important.OptionListId;
                    (ReturnValue[i] as DefaultNote).Important.ResourceId = (nl[i] as Valraria.Data.DefaultNote).Important.ResourceId;
                    (ReturnValue[i] as DefaultNote).Important.Modifiable = (nl[i] as Valraria.Data.DefaultNote).Important.Modifiable;
                    (ReturnValue[i] as DefaultNote).Important.FieldLabel = (nl[i] as Valraria.Data.DefaultNote).Important.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Important.FieldName = (nl[i] as Valraria.Data.DefaultNote).Important.FieldName;
                    (ReturnValue[i] as DefaultNote).Important.Tag = (nl[i] as Valraria.Data.DefaultNote).Important.Tag;
                    (ReturnValue[i] as DefaultNote).bTextOnly = (nl[i] as Valraria.Data.DefaultNote).bTextOnly;
                    (ReturnValue[i] as DefaultNote).OwnerAddressBook = (nl[i] as Valraria.Data.DefaultNote).OwnerAddressBook;
                    (ReturnValue[i] as DefaultNote).Key = (nl[i] as Valraria.Data.DefaultNote).Key;
                }
                else
                {
                    // Handles every non-null element whose runtime type is not exactly
                    // Valraria.Data.DefaultNote, including any subclass of it. Only members
                    // reachable through the Note shape are copied, so anything extra on the source
                    // is dropped.
                    ReturnValue[i] = new Note();
                    // The sub-objects of the fresh wire Note, such as RecordId and Owner, are
                    // written to right after construction without being created here. This relies
                    // on the Note constructor creating all of them. A missing one would throw
                    // NullReferenceException, which the handler below does not catch.
                    ReturnValue[i].RecordId.Value = nl[i].RecordId.Value;
                    // RecordId carries a numeric-style range (MaximumValue, MinimumValue) rather
                    // than character limits. Value, Maximum and Minimum are copied as three
                    // separate members, and none is recomputed from the others.
                    ReturnValue[i].RecordId.MaximumValue = nl[i].RecordId.MaximumValue;
                    // Copied as-is from the source. The wire side does no clamping of Value into
                    // the Minimum..Maximum range.
                    ReturnValue[i].RecordId.MinimumValue = nl[i].RecordId.MinimumValue;
                    // From here to Tag comes the metadata block that each field object in this
                    // branch repeats: Key, the option list flags and id, Mandatory, ResourceId,
                    // Modifiable, FieldLabel, FieldName and Tag.
                    ReturnValue[i].RecordId.Key = nl[i].RecordId.Key;
                    ReturnValue[i].RecordId.OptionListDefined = nl[i].RecordId.OptionListDefined;
                    ReturnValue[i].RecordId.OptionListExclusive = nl[i].RecordId.OptionListExclusive;
                    ReturnValue[i].RecordId.Mandatory = nl[i].RecordId.Mandatory;
                    // OptionListId is copied whether or not OptionListDefined is true. The client
                    // gets the raw pair and must check the flag itself.
                    ReturnValue[i].RecordId.OptionListId = nl[i].RecordId.OptionListId;
                    ReturnValue[i].RecordId.ResourceId = nl[i].RecordId.ResourceId;
                    ReturnValue[i].RecordId.Modifiable = nl[i].RecordId.Modifiable;
                    // Under the PopulateFieldLabels setting made before the read, this carries
                    // whatever label the source holds, possibly nothing.
                    ReturnValue[i].RecordId.FieldLabel = nl[i].RecordId.FieldLabel;
                    ReturnValue[i].RecordId.FieldName = nl[i].RecordId.FieldName;
                    // Tag ends each field's block in both branches, so each field group here spans
                    // from its first member through its Tag.
                    ReturnValue[i].RecordId.Tag = nl[i].RecordId.Tag;
                    // Owner uses the text-field shape: two key-kind flags, a character range,
                    // Value, then the shared metadata block. That is 15 members, against 13 for
                    // RecordId.
                    ReturnValue[i].Owner.MustBeUserOrGroupKey = nl[i].Owner.MustBeUserOrGroupKey;
                    // MustBeUserKey and MustBeUserOrGroupKey are copied separately. The code does
                    // not check them against each other or against Value.
                    ReturnValue[i].Owner.MustBeUserKey = nl[i].Owner.MustBeUserKey;
                    // The character limits go across unchanged. Value is not checked against them
                    // here, so a source value outside the limits still reaches the client.
                    ReturnValue[i].Owner.MaximumCharacters = nl[i].Owner.MaximumCharacters;
                    ReturnValue[i].Owner.MinimumCharacters = nl[i].Owner.MinimumCharacters;
                    // The owner value itself. Everything else in this group describes how the
                    // field may be edited or validated.
                    ReturnValue[i].Owner.Value = nl[i].Owner.Value;
                    ReturnValue[i].Owner.Key = nl[i].Owner.Key;
                    ReturnValue[i].Owner.OptionListDefined = nl[i].Owner.OptionListDefined;
                    ReturnValue[i].Owner.OptionListExclusive = nl[i].Owner.OptionListExclusive;
                    ReturnValue[i].Owner.Mandatory = nl[i].Owner.Mandatory;
                    ReturnValue[i].Owner.OptionListId = nl[i].Owner.OptionListId;
                    ReturnValue[i].Owner.ResourceId = nl[i].Owner.ResourceId;
                    ReturnValue[i].Owner.Modifiable = nl[i].Owner.Modifiable;
                    ReturnValue[i].Owner.FieldLabel = nl[i].Owner.FieldLabel;
                    ReturnValue[i].Owner.FieldName = nl[i].Owner.FieldName;
                    ReturnValue[i].Owner.Tag = nl[i].Owner.Tag;
                    // ReadAccess has the same 15-member text-field shape as Owner, copied in the
                    // same order.
                    ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = nl[i].ReadAccess.MustBeUserOrGroupKey;
                    ReturnValue[i].ReadAccess.MustBeUserKey = nl[i].ReadAccess.MustBeUserKey;
                    ReturnValue[i].ReadAccess.MaximumCharacters = nl[i].ReadAccess.MaximumCharacters;
                    ReturnValue[i].ReadAccess.MinimumCharacters = nl[i].ReadAccess.MinimumCharacters;
                    // The read access value is passed through as data. This method does not apply
                    // it to decide which notes are returned; the list from ReadNoteList is copied
                    // in full.
                    ReturnValue[i].ReadAccess.Value = nl[i].ReadAccess.Value;
                    ReturnValue[i].ReadAccess.Key = nl[i].ReadAccess.Key;
                    ReturnValue[i].ReadAccess.OptionListDefined = nl[i].ReadAccess.OptionListDefined;
                    ReturnValue[i].ReadAccess.OptionListExclusive = nl[i].ReadAccess.OptionListExclusive;
                    ReturnValue[i].ReadAccess.Mandatory = nl[i].ReadAccess.Mandatory;
                    ReturnValue[i].ReadAccess.OptionListId = nl[i].ReadAccess.OptionListId;
                    ReturnValue[i].ReadAccess.ResourceId = nl[i].ReadAccess.ResourceId;
                    ReturnValue[i].ReadAccess.Modifiable = nl[i].ReadAccess.Modifiable;
                    ReturnValue[i].ReadAccess.FieldLabel = nl[i].ReadAccess.FieldLabel;
                    ReturnValue[i].ReadAccess.FieldName = nl[i].ReadAccess.FieldName;
                    ReturnValue[i].ReadAccess.Tag = nl[i].ReadAccess.Tag;
                    // Type has the same 13-member numeric shape as RecordId: Value, MaximumValue,
                    // MinimumValue, then the metadata block.
                    ReturnValue[i].Type.Value = nl[i].Type.Value;
                    ReturnValue[i].Type.MaximumValue = nl[i].Type.MaximumValue;
                    ReturnValue[i].Type.MinimumValue = nl[i].Type.MinimumValue;
                    // Each field object has its own Key, separate from the note-level Key copied
                    // at the end of this branch.
                    ReturnValue[i].Type.Key = nl[i].Type.Key;
                    ReturnValue[i].Type.OptionListDefined = nl[i].Type.OptionListDefined;
                    ReturnValue[i].Type.OptionListExclusive = nl[i].Type.OptionListExclusive;
                    ReturnValue[i].Type.Mandatory = nl[i].Type.Mandatory;
                    ReturnValue[i].Type.OptionListId = nl[i].Type.OptionListId;
                    ReturnValue[i].Type.ResourceId = nl[i].Type.ResourceId;
                    ReturnValue[i].Type.Modifiable = nl[i].Type.Modifiable;
                    ReturnValue[i].Type.FieldLabel = nl[i].Type.FieldLabel;
                    ReturnValue[i].Type.FieldName = nl[i].Type.FieldName;
                    ReturnValue[i].Type.Tag = nl[i].Type.Tag;
                    // TypeName uses the text-field shape. It is copied on its own and is not
                    // derived from Type.Value, so the two can only agree if the source agrees.
                    ReturnValue[i].TypeName.MustBeUserOrGroupKey = nl[i].TypeName.MustBeUserOrGroupKey;
                    ReturnValue[i].TypeName.MustBeUserKey = nl[i].TypeName.MustBeUserKey;
                    ReturnValue[i].TypeName.MaximumCharacters = nl[i].TypeName.MaximumCharacters;
                    ReturnValue[i].TypeName.MinimumCharacters = nl[i].TypeName.MinimumCharacters;
                    // TypeName.Value comes straight from the source's TypeName, not from any
                    // lookup on Type.
                    ReturnValue[i].TypeName.Value = nl[i].TypeName.Value;
                    ReturnValue[i].TypeName.Key = nl[i].TypeName.Key;
                    ReturnValue[i].TypeName.OptionListDefined = nl[i].TypeName.OptionListDefined;
                    ReturnValue[i].TypeName.OptionListExclusive = nl[i].TypeName.OptionListExclusive;
                    ReturnValue[i].TypeName.Mandatory = nl[i].TypeName.Mandatory;
                    ReturnValue[i].TypeName.OptionListId = nl[i].TypeName.OptionListId;
                    ReturnValue[i].TypeName.ResourceId = nl[i].TypeName.ResourceId;
                    ReturnValue[i].TypeName.Modifiable = nl[i].TypeName.Modifiable;
                    ReturnValue[i].TypeName.FieldLabel = nl[i].TypeName.FieldLabel;
                    ReturnValue[i].TypeName.FieldName = nl[i].TypeName.FieldName;
                    ReturnValue[i].TypeName.Tag = nl[i].TypeName.Tag;
                    // DateTime has its own shape: NullPossible, TimeValue, DateValue and Value,
                    // then three format patterns, then the metadata block.
                    ReturnValue[i].DateTime.NullPossible = nl[i].DateTime.NullPossible;
                    // TimeValue, DateValue and Value are assigned as three independent members,
                    // and none is recomputed from another here.
                    ReturnValue[i].DateTime.TimeValue = nl[i].DateTime.TimeValue;
                    ReturnValue[i].DateTime.DateValue = nl[i].DateTime.DateValue;
                    // The combined value is copied after its date and time parts. All four value
                    // members come from the same source object.
                    ReturnValue[i].DateTime.Value = nl[i].DateTime.Value;
                    // The three pattern members are read from the static Valraria.Data.MxDateTime
                    // members, not from the source note's DateTime. Every returned note therefore
                    // carries the same library-wide patterns. Do not rewrite this as a per-note
                    // copy on the assumption that the note holds its own pattern.
                    ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    // Both branches read these same static members, so default and plain notes in
                    // one response carry identical date patterns.
                    ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    // The combined date-time pattern comes from the same static source as the
                    // separate date and time patterns above.
                    ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // From here on the DateTime metadata comes from the source note again, as it
                    // does for every other field.
                    ReturnValue[i].DateTime.Key = nl[i].DateTime.Key;
                    ReturnValue[i].DateTime.OptionListDefined = nl[i].DateTime.OptionListDefined;
                    ReturnValue[i].DateTime.OptionListExclusive = nl[i].DateTime.OptionListExclusive;
                    ReturnValue[i].DateTime.Mandatory = nl[i].DateTime.Mandatory;
                    ReturnValue[i].DateTime.OptionListId = nl[i].DateTime.OptionListId;
                    ReturnValue[i].DateTime.ResourceId = nl[i].DateTime.ResourceId;
                    ReturnValue[i].DateTime.Modifiable = nl[i].DateTime.Modifiable;
                    ReturnValue[i].DateTime.FieldLabel = nl[i].DateTime.FieldLabel;
                    ReturnValue[i].DateTime.FieldName = nl[i].DateTime.FieldName;
                    ReturnValue[i].DateTime.Tag = nl[i].DateTime.Tag;
                    // Creator uses the text-field shape. Like Owner, it is copied verbatim, and
                    // the method does not compare it to the calling login.
                    ReturnValue[i].Creator.MustBeUserOrGroupKey = nl[i].Creator.MustBeUserOrGroupKey;
                    ReturnValue[i].Creator.MustBeUserKey = nl[i].Creator.MustBeUserKey;
                    ReturnValue[i].Creator.MaximumCharacters = nl[i].Creator.MaximumCharacters;
                    ReturnValue[i].Creator.MinimumCharacters = nl[i].Creator.MinimumCharacters;
                    // The creator value is copied as stored. Nothing here fills it in or defaults
                    // it when the source holds nothing.
                    ReturnValue[i].Creator.Value = nl[i].Creator.Value;
                    ReturnValue[i].Creator.Key = nl[i].Creator.Key;
                    ReturnValue[i].Creator.OptionListDefined = nl[i].Creator.OptionListDefined;
                    ReturnValue[i].Creator.OptionListExclusive = nl[i].Creator.OptionListExclusive;
                    ReturnValue[i].Creator.Mandatory = nl[i].Creator.Mandatory;
                    ReturnValue[i].Creator.OptionListId = nl[i].Creator.OptionListId;
                    ReturnValue[i].Creator.ResourceId = nl[i].Creator.ResourceId;
                    ReturnValue[i].Creator.Modifiable = nl[i].Creator.Modifiable;
                    ReturnValue[i].Creator.FieldLabel = nl[i].Creator.FieldLabel;
                    ReturnValue[i].Creator.FieldName = nl[i].Creator.FieldName;
                    ReturnValue[i].Creator.Tag = nl[i].Creator.Tag;
                    // Category uses the text-field shape. Its option list members are passed
                    // through so the client can see whether values are limited to a list.
                    ReturnValue[i].Category.MustBeUserOrGroupKey = nl[i].Category.MustBeUserOrGroupKey;
                    ReturnValue[i].Category.MustBeUserKey = nl[i].Category.MustBeUserKey;
                    ReturnValue[i].Category.MaximumCharacters = nl[i].Category.MaximumCharacters;
                    ReturnValue[i].Category.MinimumCharacters = nl[i].Category.MinimumCharacters;
                    ReturnValue[i].Category.Value = nl[i].Category.Value;
                    ReturnValue[i].Category.Key = nl[i].Category.Key;
                    // OptionListDefined says whether a list exists. OptionListExclusive, on the
                    // next line, is copied separately, and the client has to combine the two.
                    ReturnValue[i].Category.OptionListDefined = nl[i].Category.OptionListDefined;
                    ReturnValue[i].Category.OptionListExclusive = nl[i].Category.OptionListExclusive;
                    ReturnValue[i].Category.Mandatory = nl[i].Category.Mandatory;
                    ReturnValue[i].Category.OptionListId = nl[i].Category.OptionListId;
                    ReturnValue[i].Category.ResourceId = nl[i].Category.ResourceId;
                    ReturnValue[i].Category.Modifiable = nl[i].Category.Modifiable;
                    ReturnValue[i].Category.FieldLabel = nl[i].Category.FieldLabel;
                    ReturnValue[i].Category.FieldName = nl[i].Category.FieldName;
                    ReturnValue[i].Category.Tag = nl[i].Category.Tag;
                    // Text uses the text-field shape. Its character limits and Value go across
                    // unchanged, with no truncation to MaximumCharacters.
                    ReturnValue[i].Text.MustBeUserOrGroupKey = nl[i].Text.MustBeUserOrGroupKey;
                    ReturnValue[i].Text.MustBeUserKey = nl[i].Text.MustBeUserKey;
                    ReturnValue[i].Text.MaximumCharacters = nl[i].Text.MaximumCharacters;
                    ReturnValue[i].Text.MinimumCharacters = nl[i].Text.MinimumCharacters;
                    // The plain text body. RichText below is a separate member copied from its own
                    // source, not converted from this one.
                    ReturnValue[i].Text.Value = nl[i].Text.Value;
                    ReturnValue[i].Text.Key = nl[i].Text.Key;
                    ReturnValue[i].Text.OptionListDefined = nl[i].Text.OptionListDefined;
                    ReturnValue[i].Text.OptionListExclusive = nl[i].Text.OptionListExclusive;
                    ReturnValue[i].Text.Mandatory = nl[i].Text.Mandatory;
                    ReturnValue[i].Text.OptionListId = nl[i].Text.OptionListId;
                    ReturnValue[i].Text.ResourceId = nl[i].Text.ResourceId;
                    ReturnValue[i].Text.Modifiable = nl[i].Text.Modifiable;
                    ReturnValue[i].Text.FieldLabel = nl[i].Text.FieldLabel;
                    ReturnValue[i].Text.FieldName = nl[i].Text.FieldName;
                    ReturnValue[i].Text.Tag = nl[i].Text.Tag;
                    // RichText uses the same text-field shape as Text. Both bodies are sent,
                    // whatever bTextOnly holds.
                    ReturnValue[i].RichText.MustBeUserOrGroupKey = nl[i].RichText.MustBeUserOrGroupKey;
                    ReturnValue[i].RichText.MustBeUserKey = nl[i].RichText.MustBeUserKey;
                    ReturnValue[i].RichText.MaximumCharacters = nl[i].RichText.MaximumCharacters;
                    ReturnValue[i].RichText.MinimumCharacters = nl[i].RichText.MinimumCharacters;
                    // Copied verbatim. No markup handling or stripping happens in this method.
                    ReturnValue[i].RichText.Value = nl[i].RichText.Value;
                    ReturnValue[i].RichText.Key = nl[i].RichText.Key;
                    ReturnValue[i].RichText.OptionListDefined = nl[i].RichText.OptionListDefined;
                    ReturnValue[i].RichText.OptionListExclusive = nl[i].RichText.OptionListExclusive;
                    ReturnValue[i].RichText.Mandatory = nl[i].RichText.Mandatory;
                    ReturnValue[i].RichText.OptionListId = nl[i].RichText.OptionListId;
                    ReturnValue[i].RichText.ResourceId = nl[i].RichText.ResourceId;
                    ReturnValue[i].RichText.Modifiable = nl[i].RichText.Modifiable;
                    ReturnValue[i].RichText.FieldLabel = nl[i].RichText.FieldLabel;
                    ReturnValue[i].RichText.FieldName = nl[i].RichText.FieldName;
                    ReturnValue[i].RichText.Tag = nl[i].RichText.Tag;
                    // Important has only Value plus the metadata block: no range and no character
                    // limits, so 11 members in all.
                    ReturnValue[i].Important.Value = nl[i].Important.Value;
                    ReturnValue[i].Important.Key = nl[i].Important.Key;
                    ReturnValue[i].Important.OptionListDefined = nl[i].Important.OptionListDefined;
                    // Like every field group, Important keeps its option list flags even where a
                    // list may not apply. They are copied whatever their values.
                    ReturnValue[i].Important.OptionListExclusive = nl[i].Important.OptionListExclusive;
                    ReturnValue[i].Important.Mandatory = nl[i].Important.Mandatory;
                    ReturnValue[i].Important.OptionListId = nl[i].Important.OptionListId;
                    ReturnValue[i].Important.ResourceId = nl[i].Important.ResourceId;
                    ReturnValue[i].Important.Modifiable = nl[i].Important.Modifiable;
                    ReturnValue[i].Important.FieldLabel = nl[i].Important.FieldLabel;
                    ReturnValue[i].Important.FieldName = nl[i].Important.FieldName;
                    ReturnValue[i].Important.Tag = nl[i].Important.Tag;
                    // The last three assignments copy note-level members rather than members of a
                    // field object.
                    ReturnValue[i].bTextOnly = nl[i].bTextOnly;
                    // OwnerAddressBook is passed through as stored. The method does not use it to
                    // choose or filter notes.
                    ReturnValue[i].OwnerAddressBook = nl[i].OwnerAddressBook;
                    // The note's own key, distinct from the per-field Key members. It is copied
                    // last, after all field groups are filled.
                    ReturnValue[i].Key = nl[i].Key;
                }
            }
        }
        catch (MxException e)
        {
            // Marks failure. If the exception came after the array was allocated, ReturnValue
            // still holds that array, with the slots already copied filled and the rest null.
            bRet = false;
            // errMsg is only created on this path, so a non-null errMsg always comes with a false
            // return.
            errMsg = new ErrorMessage();
            // The detail and message are both taken from the exception's own ErrorDetail and
            // ErrorMessage members, with no further text added here.
            errMsg.Detail = e.ErrorDetail;
            // Nothing is logged or rethrown. The caller learns of the failure only through the
            // false return and this object.
            errMsg.Message = e.ErrorMessage;
        }
        // True only when the whole list was copied. On false, the caller should treat ReturnValue
        // as incomplete even if it is non-null.
        return bRet;
    }
}
