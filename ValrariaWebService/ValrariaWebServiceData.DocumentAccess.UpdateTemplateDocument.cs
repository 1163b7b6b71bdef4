/*
 * Updates one stored template document for the session named by a login string, and returns the
 * result to the caller through the same ref parameter. It builds a fresh
 * Valraria.Data.TemplateDocument and gives it the caller's key. Field by field, it then copies in
 * only the values that the fresh object marks as Modifiable, and passes the object with
 * applicationFolderPath to DocumentAccess.UpdateTemplateDocument. After the update returns, each
 * field's value and metadata is copied back onto the caller's object, so the reply carries what
 * the data-layer object holds rather than what was sent. An MxException becomes a false return
 * plus an ErrorMessage; other exceptions leave the method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Returns true when the update and the copy-back both finish. pTemplateDocument is ref, so the
    /// caller's object is overwritten with the post-update state. errMsg stays null on success and
    /// is set only in the MxException handler. A null pTemplateDocument throws
    /// NullReferenceException at the first member access, and the handler does not catch it.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessUpdateTemplateDocument(string sLoginString, ref TemplateDocument pTemplateDocument,
            string applicationFolderPath, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the catch block, so any path that reaches the
        // return without an MxException reports success.
        bool bRetVal = true;
        // An out parameter must be assigned on every path. Setting it before the try means the
        // success path needs no further assignment and returns null here.
        errMsg = null;

        // Only MxException is handled below. Any other exception thrown inside this block
        // propagates out of the web method with bRetVal and errMsg unused.
        try
        {
            // GetAddressBookMaster supplies the master object, and that object creates the
            // DocumentAccess that performs the actual update.
            AddressBookMaster pAddressBookMaster = GetAddressBookMaster();
            // A new DocumentAccess is created on every call from sLoginString, so no
            // DocumentAccess object is held between requests by this method.
            DocumentAccess pDocumentAccess = pAddressBookMaster.CreateDocumentAccess(sLoginString);
            // Set before any data call so the flag is already in force for UpdateTemplateDocument.
            // FieldLabel is still copied back later from whatever the data-layer object holds.
            pDocumentAccess.PopulateFieldLabels = false;

            // The caller's object is never passed to the data layer. This new instance receives
            // only selected values, so its constructor defaults decide any field the caller cannot
            // or does not supply.
            Valraria.Data.TemplateDocument pTempTemplateDocument = new Valraria.Data.TemplateDocument();

            // A fresh Valraria.Data.TemplateDocument is built and only the key is reset from the
            // caller's copy, so the update targets the stored record named by that key. An empty
            // or null key leaves the new object with whatever key it was constructed with.
            if (null != pTemplateDocument.Key && 0 < pTemplateDocument.Key.Length)
                pTempTemplateDocument.ResetKey(pTemplateDocument.Key);

            // Each field block tests Modifiable on the new object, not on the caller's copy, so a
            // Modifiable flag sent by the caller has no effect on input. RecordId's value is
            // copied without a null check.
            if (pTempTemplateDocument.RecordId.Modifiable)
            {
                pTempTemplateDocument.RecordId.Value = pTemplateDocument.RecordId.Value;
                // Tag is written in here and read back out after the update, so the caller's Tag
                // makes the round trip through the data-layer object in every block.
                pTempTemplateDocument.RecordId.Tag = pTemplateDocument.RecordId.Tag;
            }

            // Rule for the null-checked fields from here down: a null incoming Value is skipped so
            // the constructor's default stays, but Tag is still copied whenever the field is
            // modifiable. Example: Owner.Value null with Owner.Tag set leaves the default owner
            // value and gives it the caller's tag.
            if (pTempTemplateDocument.Owner.Modifiable)
            {
                if (null != pTemplateDocument.Owner.Value)
                    pTempTemplateDocument.Owner.Value = pTemplateDocument.Owner.Value;

                pTempTemplateDocument.Owner.Tag = pTemplateDocument.Owner.Tag;
            }

            if (pTempTemplateDocument.Description.Modifiable)
            {
                if (null != pTemplateDocument.Description.Value)
                    pTempTemplateDocument.Description.Value = pTemplateDocument.Description.Value;

                pTempTemplateDocument.Description.Tag = pTemplateDocument.Description.Tag;
            }

            // DateTime carries three values: time, date and combined. Each is null-checked on its
            // own, so a caller may send any subset, and only the non-null parts are assigned, in
            // the order time, date, then combined Value.
            if (pTempTemplateDocument.DateTime.Modifiable)
            {
                if (null != pTemplateDocument.DateTime.TimeValue)
                    pTempTemplateDocument.DateTime.TimeValue = pTemplateDocument.DateTime.TimeValue;

                if (null != pTemplateDocument.DateTime.DateValue)
                    pTempTemplateDocument.DateTime.DateValue = pTemplateDocument.DateTime.DateValue;

                if (null != pTemplateDocument.DateTime.Value)
                    pTempTemplateDocument.DateTime.Value = pTemplateDocument.DateTime.Value;

                pTempTemplateDocument.DateTime.Tag = pTemplateDocument.DateTime.Tag;
            }

            if (pTempTemplateDocument.Creator.Modifiable)
            {
                if (null != pTemplateDocument.Creator.Value)
                    pTempTemplateDocument.Creator.Value = pTemplateDocument.Creator.Value;

                pTempTemplateDocument.Creator.Tag = pTemplateDocument.Creator.Tag;
            }

            // IsANote, like RecordId and DocumentBytes, has no null check. When the field is
            // modifiable, the caller's value always replaces the default.
            if (pTempTemplateDocument.IsANote.Modifiable)
            {
                pTempTemplateDocument.IsANote.Value = pTemplateDocument.IsANote.Value;
                pTempTemplateDocument.IsANote.Tag = pTemplateDocument.IsANote.Tag;
            }

            if (pTempTemplateDocument.NoteText.Modifiable)
            {
                if (null != pTemplateDocument.NoteText.Value)
                    pTempTemplateDocument.NoteText.Value = pTemplateDocument.NoteText.Value;

                pTempTemplateDocument.NoteText.Tag = pTemplateDocument.NoteText.Tag;
            }

            if (pTempTemplateDocument.LongDescription.Modifiable)
            {
                if (null != pTemplateDocument.LongDescription.Value)
                    pTempTemplateDocument.LongDescription.Value = pTemplateDocument.LongDescription.Value;

                pTempTemplateDocument.LongDescription.Tag = pTemplateDocument.LongDescription.Tag;
            }

            // DocumentBytes.Value is assigned even when null, unlike the null-checked fields, so a
            // modifiable DocumentBytes ends up holding exactly what the caller sent.
            if (pTempTemplateDocument.DocumentBytes.Modifiable)
            {
                pTempTemplateDocument.DocumentBytes.Value = pTemplateDocument.DocumentBytes.Value;
                pTempTemplateDocument.DocumentBytes.Tag = pTemplateDocument.DocumentBytes.Tag;
            }

            if (pTempTemplateDocument.Category.Modifiable)
            {
                if (null != pTemplateDocument.Category.Value)
                    pTempTemplateDocument.Category.Value = pTemplateDocument.Category.Value;

                pTempTemplateDocument.Category.Tag = pTemplateDocument.Category.Tag;
            }

            if (pTempTemplateDocument.TemplateType.Modifiable)
            {
                if (null != pTemplateDocument.TemplateType.Value)
                    pTempTemplateDocument.TemplateType.Value = pTemplateDocument.TemplateType.Value;

                pTempTemplateDocument.TemplateType.Tag = pTemplateDocument.TemplateType.Tag;
            }

            if (pTempTemplateDocument.TemplateText.Modifiable)
            {
                if (null != pTemplateDocument.TemplateText.Value)
                    pTempTemplateDocument.TemplateText.Value = pTemplateDocument.TemplateText.Value;

                pTempTemplateDocument.TemplateText.Tag = pTemplateDocument.TemplateText.Tag;
            }


            // Text and OwnerAddressBook skip the Modifiable test. Each is copied whenever the
            // caller supplies a non-null value; otherwise the new object's default is kept.
            if (null != pTemplateDocument.Text)
                pTempTemplateDocument.Text = pTemplateDocument.Text;

            if (null != pTemplateDocument.OwnerAddressBook)
                pTempTemplateDocument.OwnerAddressBook = pTemplateDocument.OwnerAddressBook;

            // Make the update call.
            pDocumentAccess.UpdateTemplateDocument(pTempTemplateDocument, applicationFolderPath);

            // Rebuild the message.

            pTemplateDocument.RecordId.Modifiable = pTempTemplateDocument.RecordId.Modifiable;
            // Reached only after UpdateTemplateDocument returns without throwing, so when the
            // update fails, the caller's object still holds the values it sent. From here, each
            // field's value and its metadata (limits, option-list settings, Mandatory, ResourceId,
            // labels, Tag) are taken from the data-layer object, replacing what the caller sent.
            pTemplateDocument.RecordId.Value = pTempTemplateDocument.RecordId.Value;
            // RecordId, IsANote and DocumentBytes carry MaximumValue and MinimumValue. The other
            // field blocks carry MaximumCharacters and MinimumCharacters plus the two
            // user-or-group key flags instead.
            pTemplateDocument.RecordId.MaximumValue = pTempTemplateDocument.RecordId.MaximumValue;
            pTemplateDocument.RecordId.MinimumValue = pTempTemplateDocument.RecordId.MinimumValue;
            pTemplateDocument.RecordId.Key = pTempTemplateDocument.RecordId.Key;
            pTemplateDocument.RecordId.OptionListDefined = pTempTemplateDocument.RecordId.OptionListDefined;
            pTemplateDocument.RecordId.OptionListExclusive = pTempTemplateDocument.RecordId.OptionListExclusive;
            pTemplateDocument.RecordId.Mandatory = pTempTemplateDocument.RecordId.Mandatory;
            pTemplateDocument.RecordId.OptionListId = pTempTemplateDocument.RecordId.OptionListId;
            pTemplateDocument.RecordId.ResourceId = pTempTemplateDocument.RecordId.ResourceId;
            pTemplateDocument.RecordId.FieldLabel = pTempTemplateDocument.RecordId.FieldLabel;
            pTemplateDocument.RecordId.FieldName = pTempTemplateDocument.RecordId.FieldName;
            pTemplateDocument.RecordId.Tag = pTempTemplateDocument.RecordId.Tag;

            // Unlike the input step, Value is copied back with no null check, so a null on the
            // data-layer object becomes null in the reply.
            pTemplateDocument.Owner.Modifiable = pTempTemplateDocument.Owner.Modifiable;
            pTemplateDocument.Owner.MustBeUserOrGroupKey = pTempTemplateDocument.Owner.MustBeUserOrGroupKey;
            pTemplateDocument.Owner.MustBeUserKey = pTempTemplateDocument.Owner.MustBeUserKey;
            pTemplateDocument.Owner.MaximumCharacters = pTempTemplateDocument.Owner.MaximumCharacters;
            pTemplateDocument.Owner.MinimumCharacters = pTempTemplateDocument.Owner.MinimumCharacters;
            pTemplateDocument.Owner.Value = pTempTemplateDocument.Owner.Value;
            pTemplateDocument.Owner.Key = pTempTemplateDocument.Owner.Key;
            pTemplateDocument.Owner.OptionListDefined = pTempTemplateDocument.Owner.OptionListDefined;
            pTemplateDocument.Owner.OptionListExclusive = pTempTemplateDocument.Owner.OptionListExclusive;
            pTemplateDocument.Owner.Mandatory = pTempTemplateDocument.Owner.Mandatory;
            pTemplateDocument.Owner.OptionListId = pTempTemplateDocument.Owner.OptionListId;
            pTemplateDocument.Owner.ResourceId = pTempTemplateDocument.Owner.ResourceId;
            pTemplateDocument.Owner.FieldLabel = pTempTemplateDocument.Owner.FieldLabel;
            pTemplateDocument.Owner.FieldName = pTempTemplateDocument.Owner.FieldName;
            pTemplateDocument.Owner.Tag = pTempTemplateDocument.Owner.Tag;

            // Description through TemplateText repeat the Owner copy-back, one assignment per
            // metadata property. A property added to the field type must be added to every block,
            // or the reply keeps the caller's value for it.
            pTemplateDocument.Description.Modifiable = pTempTemplateDocument.Description.Modifiable;
            pTemplateDocument.Description.MustBeUserOrGroupKey = pTempTemplateDocument.Description.MustBeUserOrGroupKey;
            pTemplateDocument.Description.MustBeUserKey = pTempTemplateDocument.Description.MustBeUserKey;
            pTemplateDocument.Description.MaximumCharacters = pTempTemplateDocument.Description.MaximumCharacters;
            pTemplateDocument.Description.MinimumCharacters = pTempTemplateDocument.Description.MinimumCharacters;
            pTemplateDocument.Description.Value = pTempTemplateDocument.Description.Value;
            pTemplateDocument.Description.Key = pTempTemplateDocument.Description.Key;
            pTemplateDocument.Description.OptionListDefined = pTempTemplateDocument.Description.OptionListDefined;
            pTemplateDocument.Description.OptionListExclusive = pTempTemplateDocument.Description.OptionListExclusive;
            pTemplateDocument.Description.Mandatory = pTempTemplateDocument.Description.Mandatory;
            pTemplateDocument.Description.OptionListId = pTempTemplateDocument.Description.OptionListId;
            pTemplateDocument.Description.ResourceId = pTempTemplateDocument.Description.ResourceId;
            pTemplateDocument.Description.FieldLabel = pTempTemplateDocument.Description.FieldLabel;
            pTemplateDocument.Description.FieldName = pTempTemplateDocument.Description.FieldName;
            pTemplateDocument.Description.Tag = pTempTemplateDocument.Description.Tag;

            pTemplateDocument.DateTime.Modifiable = pTempTemplateDocument.DateTime.Modifiable;
            pTemplateDocument.DateTime.NullPossible = pTempTemplateDocument.DateTime.NullPossible;
            pTemplateDocument.DateTime.TimeValue = pTempTemplateDocument.DateTime.TimeValue;
            pTemplateDocument.DateTime.DateValue = pTempTemplateDocument.DateTime.DateValue;
            pTemplateDocument.DateTime.Value = pTempTemplateDocument.DateTime.Value;
            // The three pattern properties come from the type Valraria.Data.MxDateTime itself, not
            // from the updated object, so every reply carries the same patterns whatever the
            // record.
            pTemplateDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pTemplateDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTemplateDocument.DateTime.Key = pTempTemplateDocument.DateTime.Key;
            pTemplateDocument.DateTime.OptionListDefined = pTempTemplateDocument.DateTime.OptionListDefined;
            pTemplateDocument.DateTime.OptionListExclusive = pTempTemplateDocument.DateTime.OptionListExclusive;
            pTemplateDocument.DateTime.Mandatory = pTempTemplateDocument.DateTime.Mandatory;
            pTemplateDocument.DateTime.OptionListId = pTempTemplateDocument.DateTime.OptionListId;
            pTemplateDocument.DateTime.ResourceId = pTempTemplateDocument.DateTime.ResourceId;
            pTemplateDocument.DateTime.FieldLabel = pTempTemplateDocument.DateTime.FieldLabel;
            pTemplateDocument.DateTime.FieldName = pTempTemplateDocument.DateTime.FieldName;
            pTemplateDocument.DateTime.Tag = pTempTemplateDocument.DateTime.Tag;

            pTemplateDocument.Creator.Modifiable = pTempTemplateDocument.Creator.Modifiable;
            pTemplateDocument.Creator.MustBeUserOrGroupKey = pTempTemplateDocument.Creator.MustBeUserOrGroupKey;
            pTemplateDocument.Creator.MustBeUserKey = pTempTemplateDocument.Creator.MustBeUserKey;
            pTemplateDocument.Creator.MaximumCharacters = pTempTemplateDocument.Creator.MaximumCharacters;
            pTemplateDocument.Creator.MinimumCharacters = pTempTemplateDocument.Creator.MinimumCharacters;
            pTemplateDocument.Creator.Value = pTempTemplateDocument.Creator.Value;
            pTemplateDocument.Creator.Key = pTempTemplateDocument.Creator.Key;
            pTemplateDocument.Creator.OptionListDefined = pTempTemplateDocument.Creator.OptionListDefined;
            pTemplateDocument.Creator.OptionListExclusive = pTempTemplateDocument.Creator.OptionListExclusive;
            pTemplateDocument.Creator.Mandatory = pTempTemplateDocument.Creator.Mandatory;
            pTemplateDocument.Creator.OptionListId = pTempTemplateDocument.Creator.OptionListId;
            pTemplateDocument.Creator.ResourceId = pTempTemplateDocument.Creator.ResourceId;
            pTemplateDocument.Creator.FieldLabel = pTempTemplateDocument.Creator.FieldLabel;
            pTemplateDocument.Creator.FieldName = pTempTemplateDocument.Creator.FieldName;
            pTemplateDocument.Creator.Tag = pTempTemplateDocument.Creator.Tag;

            pTemplateDocument.IsANote.Modifiable = pTempTemplateDocument.IsANote.Modifiable;
            pTemplateDocument.IsANote.Value = pTempTemplateDocument.IsANote.Value;
            pTemplateDocument.IsANote.MaximumValue = pTempTemplateDocument.IsANote.MaximumValue;
            pTemplateDocument.IsANote.MinimumValue = pTempTemplateDocument.IsANote.MinimumValue;
            pTemplateDocument.IsANote.Key = pTempTemplateDocument.IsANote.Key;
            pTemplateDocument.IsANote.OptionListDefined = pTempTemplateDocument.IsANote.OptionListDefined;
            pTemplateDocument.IsANote.OptionListExclusive = pTempTemplateDocument.IsANote.OptionListExclusive;
            pTemplateDocument.IsANote.Mandatory = pTempTemplateDocument.IsANote.Mandatory;
            pTemplateDocument.IsANote.OptionListId = pTempTemplateDocument.IsANote.OptionListId;
            pTemplateDocument.IsANote.ResourceId = pTempTemplateDocument.IsANote.ResourceId;
            pTemplateDocument.IsANote.FieldLabel = pTempTemplateDocument.IsANote.FieldLabel;
            pTemplateDocument.IsANote.FieldName = pTempTemplateDocument.IsANote.FieldName;
            pTemplateDocument.IsANote.Tag = pTempTemplateDocument.IsANote.Tag;

            pTemplateDocument.NoteText.Modifiable = pTempTemplateDocument.NoteText.Modifiable;
            pTemplateDocument.NoteText.MustBeUserOrGroupKey = pTempTemplateDocument.NoteText.MustBeUserOrGroupKey;
            pTemplateDocument.NoteText.MustBeUserKey = pTempTemplateDocument.NoteText.MustBeUserKey;
            pTemplateDocument.NoteText.MaximumCharacters = pTempTemplateDocument.NoteText.MaximumCharacters;
            pTemplateDocument.NoteText.MinimumCharacters = pTempTemplateDocument.NoteText.MinimumCharacters;
            pTemplateDocument.NoteText.Value = pTempTemplateDocument.NoteText.Value;
            pTemplateDocument.NoteText.Key = pTempTemplateDocument.NoteText.Key;
            pTemplateDocument.NoteText.OptionListDefined = pTempTemplateDocument.NoteText.OptionListDefined;
            pTemplateDocument.NoteText.OptionListExclusive = pTempTemplateDocument.NoteText.OptionListExclusive;
            pTemplateDocument.NoteText.Mandatory = pTempTemplateDocument.NoteText.Mandatory;
            pTemplateDocument.NoteText.OptionListId = pTempTemplateDocument.NoteText.OptionListId;
            pTemplateDocument.NoteText.ResourceId = pTempTemplateDocument.NoteText.ResourceId;
            pTemplateDocument.NoteText.FieldLabel = pTempTemplateDocument.NoteText.FieldLabel;
            pTemplateDocument.NoteText.FieldName = pTempTemplateDocument.NoteText.FieldName;
            pTemplateDocument.NoteText.Tag = pTempTemplateDocument.NoteText.Tag;

            pTemplateDocument.LongDescription.Modifiable = pTempTemplateDocument.LongDescription.Modifiable;
            pTemplateDocument.LongDescription.MustBeUserOrGroupKey = pTempTemplateDocument.LongDescription.MustBeUserOrGroupKey;
            pTemplateDocument.LongDescription.MustBeUserKey = pTempTemplateDocument.LongDescription.MustBeUserKey;
            pTemplateDocument.LongDescription.MaximumCharacters = pTempTemplateDocument.LongDescription.MaximumCharacters;
            pTemplateDocument.LongDescription.MinimumCharacters = pTempTemplateDocument.LongDescription.MinimumCharacters;
            pTemplateDocument.LongDescription.Value = pTempTemplateDocument.LongDescription.Value;
            pTemplateDocument.LongDescription.Key = pTempTemplateDocument.LongDescription.Key;
            pTemplateDocument.LongDescription.OptionListDefined = pTempTemplateDocument.LongDescription.OptionListDefined;
            pTemplateDocument.LongDescription.OptionListExclusive = pTempTemplateDocument.LongDescription.OptionListExclusive;
            pTemplateDocument.LongDescription.Mandatory = pTempTemplateDocument.LongDescription.Mandatory;
            pTemplateDocument.LongDescription.OptionListId = pTempTemplateDocument.LongDescription.OptionListId;
            pTemplateDocument.LongDescription.ResourceId = pTempTemplateDocument.LongDescription.ResourceId;
            pTemplateDocument.LongDescription.FieldLabel = pTempTemplateDocument.LongDescription.FieldLabel;
            pTemplateDocument.LongDescription.FieldName = pTempTemplateDocument.LongDescription.FieldName;
            pTemplateDocument.LongDescription.Tag = pTempTemplateDocument.LongDescription.Tag;

            // DocumentBytes sets Modifiable partway down its list rather than first. Each
            // assignment here reads only from the data-layer object, never from values just
            // written to the caller's copy.
            pTemplateDocument.DocumentBytes.Value = pTempTemplateDocument.DocumentBytes.Value;
            pTemplateDocument.DocumentBytes.MaximumValue = pTempTemplateDocument.DocumentBytes.MaximumValue;
            pTemplateDocument.DocumentBytes.MinimumValue = pTempTemplateDocument.DocumentBytes.MinimumValue;
            pTemplateDocument.DocumentBytes.Key = pTempTemplateDocument.DocumentBytes.Key;
            pTemplateDocument.DocumentBytes.OptionListDefined = pTempTemplateDocument.DocumentBytes.OptionListDefined;
            pTemplateDocument.DocumentBytes.OptionListExclusive = pTempTemplateDocument.DocumentBytes.OptionListExclusive;
            pTemplateDocument.DocumentBytes.Mandatory = pTempTemplateDocument.DocumentBytes.Mandatory;
            pTemplateDocument.DocumentBytes.OptionListId = pTempTemplateDocument.DocumentBytes.OptionListId;
            pTemplateDocument.DocumentBytes.ResourceId = pTempTemplateDocument.DocumentBytes.ResourceId;
            pTemplateDocument.DocumentBytes.Modifiable = pTempTemplateDocument.DocumentBytes.Modifiable;
            pTemplateDocument.DocumentBytes.FieldLabel = pTempTemplateDocument.DocumentBytes.FieldLabel;
            pTemplateDocument.DocumentBytes.FieldName = pTempTemplateDocument.DocumentBytes.FieldName;
            pTemplateDocument.DocumentBytes.Tag = pTempTemplateDocument.DocumentBytes.Tag;

            pTemplateDocument.Category.Modifiable = pTempTemplateDocument.Category.Modifiable;
            pTemplateDocument.Category.MustBeUserOrGroupKey = pTempTemplateDocument.Category.MustBeUserOrGroupKey;
            pTemplateDocument.Category.MustBeUserKey = pTempTemplateDocument.Category.MustBeUserKey;
            pTemplateDocument.Category.MaximumCharacters = pTempTemplateDocument.Category.MaximumCharacters;
            pTemplateDocument.Category.MinimumCharacters = pTempTemplateDocument.Category.MinimumCharacters;
            pTemplateDocument.Category.Value = pTempTemplateDocument.Category.Value;
            pTemplateDocument.Category.Key = pTempTemplateDocument.Category.Key;
            pTemplateDocument.Category.OptionListDefined = pTempTemplateDocument.Category.OptionListDefined;
            pTemplateDocument.Category.OptionListExclusive = pTempTemplateDocument.Category.OptionListExclusive;
            pTemplateDocument.Category.Mandatory = pTempTemplateDocument.Category.Mandatory;
            pTemplateDocument.Category.OptionListId = pTempTemplateDocument.Category.OptionListId;
            pTemplateDocument.Category.ResourceId = pTempTemplateDocument.Category.ResourceId;
            pTemplateDocument.Category.FieldLabel = pTempTemplateDocument.Category.FieldLabel;
            pTemplateDocument.Category.FieldName = pTempTemplateDocument.Category.FieldName;
            pTemplateDocument.Category.Tag = pTempTemplateDocument.Category.Tag;

            pTemplateDocument.TemplateType.Modifiable = pTempTemplateDocument.TemplateType.Modifiable;
            pTemplateDocument.TemplateType.MustBeUserOrGroupKey = pTempTemplateDocument.TemplateType.MustBeUserOrGroupKey;
            pTemplateDocument.TemplateType.MustBeUserKey = pTempTemplateDocument.TemplateType.MustBeUserKey;
            pTemplateDocument.TemplateType.MaximumCharacters = pTempTemplateDocument.TemplateType.MaximumCharacters;
            pTemplateDocument.TemplateType.MinimumCharacters = pTempTemplateDocument.TemplateType.MinimumCharacters;
            pTemplateDocument.TemplateType.Value = pTempTemplateDocument.TemplateType.Value;
            pTemplateDocument.TemplateType.Key = pTempTemplateDocument.TemplateType.Key;
            pTemplateDocument.TemplateType.OptionListDefined = pTempTemplateDocument.TemplateType.OptionListDefined;
            pTemplateDocument.TemplateType.OptionListExclusive = pTempTemplateDocument.TemplateType.OptionListExclusive;
            pTemplateDocument.TemplateType.Mandatory = pTempTemplateDocument.TemplateType.Mandatory;
            pTemplateDocument.TemplateType.OptionListId = pTempTemplateDocument.TemplateType.OptionListId;
            pTemplateDocument.TemplateType.ResourceId = pTempTemplateDocument.TemplateType.ResourceId;
            pTemplateDocument.TemplateType.FieldLabel = pTempTemplateDocument.TemplateType.FieldLabel;
            pTemplateDocument.TemplateType.FieldName = pTempTemplateDocument.TemplateType.FieldName;
            pTemplateDocument.TemplateType.Tag = pTempTemplateDocument.TemplateType.Tag;

            pTemplateDocument.TemplateText.Modifiable = pTempTemplateDocument.TemplateText.Modifiable;
            pTemplateDocument.TemplateText.MustBeUserOrGroupKey = pTempTemplateDocument.TemplateText.MustBeUserOrGroupKey;
            pTemplateDocument.TemplateText.MustBeUserKey = pTempTemplateDocument.TemplateText.MustBeUserKey;
            pTemplateDocument.TemplateText.MaximumCharacters = pTempTemplateDocument.TemplateText.MaximumCharacters;
            pTemplateDocument.TemplateText.MinimumCharacters = pTempTemplateDocument.TemplateText.MinimumCharacters;
            pTemplateDocument.TemplateText.Value = pTempTemplateDocument.TemplateText.Value;
            pTemplateDocument.TemplateText.Key = pTempTemplateDocument.TemplateText.Key;
            pTemplateDocument.TemplateText.OptionListDefined = pTempTemplateDocument.TemplateText.OptionListDefined;
            pTemplateDocument.TemplateText.OptionListExclusive = pTempTemplateDocument.TemplateText.OptionListExclusive;
            pTemplateDocument.TemplateText.Mandatory = pTempTemplateDocument.TemplateText.Mandatory;
            pTemplateDocument.TemplateText.OptionListId = pTempTemplateDocument.TemplateText.OptionListId;
            pTemplateDocument.TemplateText.ResourceId = pTempTemplateDocument.TemplateText.ResourceId;
            pTemplateDocument.TemplateText.FieldLabel = pTempTemplateDocument.TemplateText.FieldLabel;
            pTemplateDocument.TemplateText.FieldName = pTempTemplateDocument.TemplateText.FieldName;
            pTemplateDocument.TemplateText.Tag = pTempTemplateDocument.TemplateText.Tag;

            // Text is copied back even if null, so a null from the data layer clears whatever the
            // caller sent.
            pTemplateDocument.Text = pTempTemplateDocument.Text;

            // OwnerAddressBook is likewise returned from the data-layer object, null included,
            // even though a null was skipped on input.
            pTemplateDocument.OwnerAddressBook = pTempTemplateDocument.OwnerAddressBook;
            // Key is set last and comes from the data-layer object. A caller that sent a null or
            // empty key therefore receives whatever key the new object carries after the update.
            pTemplateDocument.Key = pTempTemplateDocument.Key;
        }
        catch (MxException exp)
        {
            // Any MxException thrown anywhere in the try block ends here. The method returns
            // false, and errMsg carries the exception's ErrorDetail and ErrorMessage.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exp.ErrorDetail;
            errMsg.Message = exp.ErrorMessage;
        }

        // Besides this bool, results reach the caller through pTemplateDocument and errMsg. On
        // false, errMsg is a new ErrorMessage; on true, it is null.
        return bRetVal;
    }
}
