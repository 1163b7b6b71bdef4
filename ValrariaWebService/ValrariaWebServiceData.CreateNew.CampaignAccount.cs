/*
 * Gives a client a freshly initialized campaign account or news item through two SOAP web methods.
 * Each method builds a Valraria.Data object with its parameterless constructor, then copies every
 * field's value and metadata onto a new instance of the unqualified type. The metadata covers
 * limits, option-list settings, mandatory and modifiable flags, labels, names and tags, and the
 * new instance goes back through an out parameter. The constructor's defaults therefore decide
 * what the client starts with. Both methods return true on success, or false with an out
 * ErrorMessage built from an MxException. They share no state and need no call order.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Exposes the method over the ASMX SOAP endpoint; the out parameters are serialized into the
    /// response alongside the boolean result, so a client receives the object and the error slot in
    /// one call.
    /// </summary>
    [WebMethod]
    public bool CreateNewCampaignAccount(
        out CampaignAccount NewCampaignAccount,
        out ErrorMessage errMsg)
    {
        // Starts as success and is only flipped by the MxException handler below, so any path that
        // completes the copy reports true.
        bool returnCode = true;
        // Out parameters must be definitely assigned on every path, including the catch path, so
        // both start as null before anything can throw.
        NewCampaignAccount = null;
        // Stays null on success; a caller can rely on errMsg being null exactly when the method
        // returns true.
        errMsg = null;
        // Only MxException is caught below; any other exception escapes the web method and reaches
        // the client as a SOAP fault rather than as a false return with errMsg.
        try
        {
            // Serves purely as the source of defaults: whatever its constructor puts into each
            // field and into Key and OwnerAddressBook is what the returned object will carry.
            Valraria.Data.CampaignAccount old_NewCampaignAccount = new Valraria.Data.CampaignAccount();
            // Assigned to the out parameter before the copy, so the copy writes straight into the
            // object that is returned.
            NewCampaignAccount = new CampaignAccount();
            // StartDate is copied as a date field: nullability, the separate time and date parts,
            // and the combined Value come first, then the format patterns, then the metadata
            // common to all fields.
            NewCampaignAccount.StartDate.NullPossible = old_NewCampaignAccount.StartDate.NullPossible;
            NewCampaignAccount.StartDate.TimeValue = old_NewCampaignAccount.StartDate.TimeValue;
            NewCampaignAccount.StartDate.DateValue = old_NewCampaignAccount.StartDate.DateValue;
            NewCampaignAccount.StartDate.Value = old_NewCampaignAccount.StartDate.Value;
            // The three format patterns come from static members of Valraria.Data.MxDateTime, not
            // from the source instance, so StartDate and NextDate always get the same patterns
            // regardless of what the constructed instance holds.
            NewCampaignAccount.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaignAccount.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaignAccount.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From here on, the metadata every field kind shares is copied: key, option-list flags
            // and id, the Mandatory and Modifiable flags, resource id, label, name and tag.
            NewCampaignAccount.StartDate.Key = old_NewCampaignAccount.StartDate.Key;
            NewCampaignAccount.StartDate.OptionListDefined = old_NewCampaignAccount.StartDate.OptionListDefined;
            NewCampaignAccount.StartDate.OptionListExclusive = old_NewCampaignAccount.StartDate.OptionListExclusive;
            NewCampaignAccount.StartDate.Mandatory = old_NewCampaignAccount.StartDate.Mandatory;
            NewCampaignAccount.StartDate.OptionListId = old_NewCampaignAccount.StartDate.OptionListId;
            NewCampaignAccount.StartDate.ResourceId = old_NewCampaignAccount.StartDate.ResourceId;
            NewCampaignAccount.StartDate.Modifiable = old_NewCampaignAccount.StartDate.Modifiable;
            NewCampaignAccount.StartDate.FieldLabel = old_NewCampaignAccount.StartDate.FieldLabel;
            NewCampaignAccount.StartDate.FieldName = old_NewCampaignAccount.StartDate.FieldName;
            NewCampaignAccount.StartDate.Tag = old_NewCampaignAccount.StartDate.Tag;
            // NextDate follows exactly the same member order and pattern source as StartDate; a
            // new member added to one date field needs adding to both blocks.
            NewCampaignAccount.NextDate.NullPossible = old_NewCampaignAccount.NextDate.NullPossible;
            NewCampaignAccount.NextDate.TimeValue = old_NewCampaignAccount.NextDate.TimeValue;
            NewCampaignAccount.NextDate.DateValue = old_NewCampaignAccount.NextDate.DateValue;
            NewCampaignAccount.NextDate.Value = old_NewCampaignAccount.NextDate.Value;
            // Again taken from the MxDateTime statics rather than the source field, matching the
            // StartDate block.
            NewCampaignAccount.NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCampaignAccount.NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCampaignAccount.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCampaignAccount.NextDate.Key = old_NewCampaignAccount.NextDate.Key;
            NewCampaignAccount.NextDate.OptionListDefined = old_NewCampaignAccount.NextDate.OptionListDefined;
            NewCampaignAccount.NextDate.OptionListExclusive = old_NewCampaignAccount.NextDate.OptionListExclusive;
            NewCampaignAccount.NextDate.Mandatory = old_NewCampaignAccount.NextDate.Mandatory;
            NewCampaignAccount.NextDate.OptionListId = old_NewCampaignAccount.NextDate.OptionListId;
            NewCampaignAccount.NextDate.ResourceId = old_NewCampaignAccount.NextDate.ResourceId;
            NewCampaignAccount.NextDate.Modifiable = old_NewCampaignAccount.NextDate.Modifiable;
            NewCampaignAccount.NextDate.FieldLabel = old_NewCampaignAccount.NextDate.FieldLabel;
            NewCampaignAccount.NextDate.FieldName = old_NewCampaignAccount.NextDate.FieldName;
            NewCampaignAccount.NextDate.Tag = old_NewCampaignAccount.NextDate.Tag;
            // Status is a bounded-value field: its Value is copied together with MaximumValue and
            // MinimumValue, so a client can range-check before sending it back.
            NewCampaignAccount.Status.Value = old_NewCampaignAccount.Status.Value;
            NewCampaignAccount.Status.MaximumValue = old_NewCampaignAccount.Status.MaximumValue;
            NewCampaignAccount.Status.MinimumValue = old_NewCampaignAccount.Status.MinimumValue;
            NewCampaignAccount.Status.Key = old_NewCampaignAccount.Status.Key;
            NewCampaignAccount.Status.OptionListDefined = old_NewCampaignAccount.Status.OptionListDefined;
            NewCampaignAccount.Status.OptionListExclusive = old_NewCampaignAccount.Status.OptionListExclusive;
            NewCampaignAccount.Status.Mandatory = old_NewCampaignAccount.Status.Mandatory;
            NewCampaignAccount.Status.OptionListId = old_NewCampaignAccount.Status.OptionListId;
            NewCampaignAccount.Status.ResourceId = old_NewCampaignAccount.Status.ResourceId;
            NewCampaignAccount.Status.Modifiable = old_NewCampaignAccount.Status.Modifiable;
            NewCampaignAccount.Status.FieldLabel = old_NewCampaignAccount.Status.FieldLabel;
            NewCampaignAccount.Status.FieldName = old_NewCampaignAccount.Status.FieldName;
            NewCampaignAccount.Status.Tag = old_NewCampaignAccount.Status.Tag;
            // ActCount is copied with the same member set as Status: value, both bounds, then the
            // shared metadata.
            NewCampaignAccount.ActCount.Value = old_NewCampaignAccount.ActCount.Value;
            NewCampaignAccount.ActCount.MaximumValue = old_NewCampaignAccount.ActCount.MaximumValue;
            NewCampaignAccount.ActCount.MinimumValue = old_NewCampaignAccount.ActCount.MinimumValue;
            NewCampaignAccount.ActCount.Key = old_NewCampaignAccount.ActCount.Key;
            NewCampaignAccount.ActCount.OptionListDefined = old_NewCampaignAccount.ActCount.OptionListDefined;
            NewCampaignAccount.ActCount.OptionListExclusive = old_NewCampaignAccount.ActCount.OptionListExclusive;
            NewCampaignAccount.ActCount.Mandatory = old_NewCampaignAccount.ActCount.Mandatory;
            NewCampaignAccount.ActCount.OptionListId = old_NewCampaignAccount.ActCount.OptionListId;
            NewCampaignAccount.ActCount.ResourceId = old_NewCampaignAccount.ActCount.ResourceId;
            NewCampaignAccount.ActCount.Modifiable = old_NewCampaignAccount.ActCount.Modifiable;
            NewCampaignAccount.ActCount.FieldLabel = old_NewCampaignAccount.ActCount.FieldLabel;
            NewCampaignAccount.ActCount.FieldName = old_NewCampaignAccount.ActCount.FieldName;
            NewCampaignAccount.ActCount.Tag = old_NewCampaignAccount.ActCount.Tag;
            // ActFlag also uses the bounded-value member set, so its allowed range travels with
            // the default value.
            NewCampaignAccount.ActFlag.Value = old_NewCampaignAccount.ActFlag.Value;
            NewCampaignAccount.ActFlag.MaximumValue = old_NewCampaignAccount.ActFlag.MaximumValue;
            NewCampaignAccount.ActFlag.MinimumValue = old_NewCampaignAccount.ActFlag.MinimumValue;
            NewCampaignAccount.ActFlag.Key = old_NewCampaignAccount.ActFlag.Key;
            NewCampaignAccount.ActFlag.OptionListDefined = old_NewCampaignAccount.ActFlag.OptionListDefined;
            NewCampaignAccount.ActFlag.OptionListExclusive = old_NewCampaignAccount.ActFlag.OptionListExclusive;
            NewCampaignAccount.ActFlag.Mandatory = old_NewCampaignAccount.ActFlag.Mandatory;
            NewCampaignAccount.ActFlag.OptionListId = old_NewCampaignAccount.ActFlag.OptionListId;
            NewCampaignAccount.ActFlag.ResourceId = old_NewCampaignAccount.ActFlag.ResourceId;
            NewCampaignAccount.ActFlag.Modifiable = old_NewCampaignAccount.ActFlag.Modifiable;
            NewCampaignAccount.ActFlag.FieldLabel = old_NewCampaignAccount.ActFlag.FieldLabel;
            NewCampaignAccount.ActFlag.FieldName = old_NewCampaignAccount.ActFlag.FieldName;
            NewCampaignAccount.ActFlag.Tag = old_NewCampaignAccount.ActFlag.Tag;
            // ClientName is a text field: the two key-restriction flags and the character-length
            // limits are copied before the value and the shared metadata.
            NewCampaignAccount.ClientName.MustBeUserOrGroupKey = old_NewCampaignAccount.ClientName.MustBeUserOrGroupKey;
            NewCampaignAccount.ClientName.MustBeUserKey = old_NewCampaignAccount.ClientName.MustBeUserKey;
            NewCampaignAccount.ClientName.MaximumCharacters = old_NewCampaignAccount.ClientName.MaximumCharacters;
            NewCampaignAccount.ClientName.MinimumCharacters = old_NewCampaignAccount.ClientName.MinimumCharacters;
            NewCampaignAccount.ClientName.Value = old_NewCampaignAccount.ClientName.Value;
            NewCampaignAccount.ClientName.Key = old_NewCampaignAccount.ClientName.Key;
            NewCampaignAccount.ClientName.OptionListDefined = old_NewCampaignAccount.ClientName.OptionListDefined;
            NewCampaignAccount.ClientName.OptionListExclusive = old_NewCampaignAccount.ClientName.OptionListExclusive;
            NewCampaignAccount.ClientName.Mandatory = old_NewCampaignAccount.ClientName.Mandatory;
            NewCampaignAccount.ClientName.OptionListId = old_NewCampaignAccount.ClientName.OptionListId;
            NewCampaignAccount.ClientName.ResourceId = old_NewCampaignAccount.ClientName.ResourceId;
            NewCampaignAccount.ClientName.Modifiable = old_NewCampaignAccount.ClientName.Modifiable;
            NewCampaignAccount.ClientName.FieldLabel = old_NewCampaignAccount.ClientName.FieldLabel;
            NewCampaignAccount.ClientName.FieldName = old_NewCampaignAccount.ClientName.FieldName;
            NewCampaignAccount.ClientName.Tag = old_NewCampaignAccount.ClientName.Tag;
            // ClientEmail repeats the text-field member set used for ClientName, in the same
            // order.
            NewCampaignAccount.ClientEmail.MustBeUserOrGroupKey = old_NewCampaignAccount.ClientEmail.MustBeUserOrGroupKey;
            NewCampaignAccount.ClientEmail.MustBeUserKey = old_NewCampaignAccount.ClientEmail.MustBeUserKey;
            NewCampaignAccount.ClientEmail.MaximumCharacters = old_NewCampaignAccount.ClientEmail.MaximumCharacters;
            NewCampaignAccount.ClientEmail.MinimumCharacters = old_NewCampaignAccount.ClientEmail.MinimumCharacters;
            NewCampaignAccount.ClientEmail.Value = old_NewCampaignAccount.ClientEmail.Value;
            NewCampaignAccount.ClientEmail.Key = old_NewCampaignAccount.ClientEmail.Key;
            NewCampaignAccount.ClientEmail.OptionListDefined = old_NewCampaignAccount.ClientEmail.OptionListDefined;
            NewCampaignAccount.ClientEmail.OptionListExclusive = old_NewCampaignAccount.ClientEmail.OptionListExclusive;
            NewCampaignAccount.ClientEmail.Mandatory = old_NewCampaignAccount.ClientEmail.Mandatory;
            NewCampaignAccount.ClientEmail.OptionListId = old_NewCampaignAccount.ClientEmail.OptionListId;
            NewCampaignAccount.ClientEmail.ResourceId = old_NewCampaignAccount.ClientEmail.ResourceId;
            NewCampaignAccount.ClientEmail.Modifiable = old_NewCampaignAccount.ClientEmail.Modifiable;
            NewCampaignAccount.ClientEmail.FieldLabel = old_NewCampaignAccount.ClientEmail.FieldLabel;
            NewCampaignAccount.ClientEmail.FieldName = old_NewCampaignAccount.ClientEmail.FieldName;
            NewCampaignAccount.ClientEmail.Tag = old_NewCampaignAccount.ClientEmail.Tag;
            // Record-level members come last: the owning address book and the record key take the
            // constructor's defaults, since no existing record is loaded.
            NewCampaignAccount.OwnerAddressBook = old_NewCampaignAccount.OwnerAddressBook;
            // The key is copied as the constructor left it; nothing here assigns or reserves a key
            // for the new record.
            NewCampaignAccount.Key = old_NewCampaignAccount.Key;
        }
        catch (MxException eX)
        {
            // Reached only when code in the try block raises MxException; the boolean result tells
            // the client to look at errMsg.
            returnCode = false;
            // Allocated only on failure, keeping the null-on-success rule stated above.
            errMsg = new ErrorMessage();
            // The exception's detail and message are copied into a serializable ErrorMessage so
            // the client gets both over SOAP instead of a fault.
            errMsg.Detail = eX.ErrorDetail;
            errMsg.Message = eX.ErrorMessage;
        }
        // Returns true unless the catch ran. The caller should check this before using the out
        // object, because the object is assigned before the copy starts.
        return returnCode;
    }

    /// <summary>
    /// Follows the same contract as CreateNewCampaignAccount: a boolean result plus out object and
    /// out error, both sent back in the SOAP response.
    /// </summary>
    [WebMethod]
    public bool CreateNewNewsItem(
        out NewsItem NewNewsItem,
        out ErrorMessage errMsg)
    {
        // True unless the MxException handler runs.
        bool returnCode = true;
        // Both out parameters are given a value up front so every exit path compiles and the catch
        // path has defined outputs.
        NewNewsItem = null;
        errMsg = null;
        try
        {
            // Its constructor's defaults are the only source of the values and metadata handed to
            // the client.
            Valraria.Data.NewsItem old_NewNewsItem = new Valraria.Data.NewsItem();
            // Created before the copy and filled in place; this is the instance returned through
            // the out parameter.
            NewNewsItem = new NewsItem();
            // Headline is a text field, copied as key-restriction flags, character limits, value,
            // then the shared metadata.
            NewNewsItem.Headline.MustBeUserOrGroupKey = old_NewNewsItem.Headline.MustBeUserOrGroupKey;
            NewNewsItem.Headline.MustBeUserKey = old_NewNewsItem.Headline.MustBeUserKey;
            NewNewsItem.Headline.MaximumCharacters = old_NewNewsItem.Headline.MaximumCharacters;
            NewNewsItem.Headline.MinimumCharacters = old_NewNewsItem.Headline.MinimumCharacters;
            NewNewsItem.Headline.Value = old_NewNewsItem.Headline.Value;
            NewNewsItem.Headline.Key = old_NewNewsItem.Headline.Key;
            NewNewsItem.Headline.OptionListDefined = old_NewNewsItem.Headline.OptionListDefined;
            NewNewsItem.Headline.OptionListExclusive = old_NewNewsItem.Headline.OptionListExclusive;
            NewNewsItem.Headline.Mandatory = old_NewNewsItem.Headline.Mandatory;
            NewNewsItem.Headline.OptionListId = old_NewNewsItem.Headline.OptionListId;
            NewNewsItem.Headline.ResourceId = old_NewNewsItem.Headline.ResourceId;
            NewNewsItem.Headline.Modifiable = old_NewNewsItem.Headline.Modifiable;
            NewNewsItem.Headline.FieldLabel = old_NewNewsItem.Headline.FieldLabel;
            NewNewsItem.Headline.FieldName = old_NewNewsItem.Headline.FieldName;
            NewNewsItem.Headline.Tag = old_NewNewsItem.Headline.Tag;
            // UserContext uses the same text-field member set and order as Headline.
            NewNewsItem.UserContext.MustBeUserOrGroupKey = old_NewNewsItem.UserContext.MustBeUserOrGroupKey;
            NewNewsItem.UserContext.MustBeUserKey = old_NewNewsItem.UserContext.MustBeUserKey;
            NewNewsItem.UserContext.MaximumCharacters = old_NewNewsItem.UserContext.MaximumCharacters;
            NewNewsItem.UserContext.MinimumCharacters = old_NewNewsItem.UserContext.MinimumCharacters;
            NewNewsItem.UserContext.Value = old_NewNewsItem.UserContext.Value;
            NewNewsItem.UserContext.Key = old_NewNewsItem.UserContext.Key;
            NewNewsItem.UserContext.OptionListDefined = old_NewNewsItem.UserContext.OptionListDefined;
            NewNewsItem.UserContext.OptionListExclusive = old_NewNewsItem.UserContext.OptionListExclusive;
            NewNewsItem.UserContext.Mandatory = old_NewNewsItem.UserContext.Mandatory;
            NewNewsItem.UserContext.OptionListId = old_NewNewsItem.UserContext.OptionListId;
            NewNewsItem.UserContext.ResourceId = old_NewNewsItem.UserContext.ResourceId;
            NewNewsItem.UserContext.Modifiable = old_NewNewsItem.UserContext.Modifiable;
            NewNewsItem.UserContext.FieldLabel = old_NewNewsItem.UserContext.FieldLabel;
            NewNewsItem.UserContext.FieldName = old_NewNewsItem.UserContext.FieldName;
            NewNewsItem.UserContext.Tag = old_NewNewsItem.UserContext.Tag;
            // LinkType is a bounded-value field, so its value travels with its maximum and
            // minimum.
            NewNewsItem.LinkType.Value = old_NewNewsItem.LinkType.Value;
            NewNewsItem.LinkType.MaximumValue = old_NewNewsItem.LinkType.MaximumValue;
            NewNewsItem.LinkType.MinimumValue = old_NewNewsItem.LinkType.MinimumValue;
            NewNewsItem.LinkType.Key = old_NewNewsItem.LinkType.Key;
            NewNewsItem.LinkType.OptionListDefined = old_NewNewsItem.LinkType.OptionListDefined;
            NewNewsItem.LinkType.OptionListExclusive = old_NewNewsItem.LinkType.OptionListExclusive;
            NewNewsItem.LinkType.Mandatory = old_NewNewsItem.LinkType.Mandatory;
            NewNewsItem.LinkType.OptionListId = old_NewNewsItem.LinkType.OptionListId;
            NewNewsItem.LinkType.ResourceId = old_NewNewsItem.LinkType.ResourceId;
            NewNewsItem.LinkType.Modifiable = old_NewNewsItem.LinkType.Modifiable;
            NewNewsItem.LinkType.FieldLabel = old_NewNewsItem.LinkType.FieldLabel;
            NewNewsItem.LinkType.FieldName = old_NewNewsItem.LinkType.FieldName;
            NewNewsItem.LinkType.Tag = old_NewNewsItem.LinkType.Tag;
            // Importance is copied with the same bounded-value member set as LinkType.
            NewNewsItem.Importance.Value = old_NewNewsItem.Importance.Value;
            NewNewsItem.Importance.MaximumValue = old_NewNewsItem.Importance.MaximumValue;
            NewNewsItem.Importance.MinimumValue = old_NewNewsItem.Importance.MinimumValue;
            NewNewsItem.Importance.Key = old_NewNewsItem.Importance.Key;
            NewNewsItem.Importance.OptionListDefined = old_NewNewsItem.Importance.OptionListDefined;
            NewNewsItem.Importance.OptionListExclusive = old_NewNewsItem.Importance.OptionListExclusive;
            NewNewsItem.Importance.Mandatory = old_NewNewsItem.Importance.Mandatory;
            NewNewsItem.Importance.OptionListId = old_NewNewsItem.Importance.OptionListId;
            NewNewsItem.Importance.ResourceId = old_NewNewsItem.Importance.ResourceId;
            NewNewsItem.Importance.Modifiable = old_NewNewsItem.Importance.Modifiable;
            NewNewsItem.Importance.FieldLabel = old_NewNewsItem.Importance.FieldLabel;
            NewNewsItem.Importance.FieldName = old_NewNewsItem.Importance.FieldName;
            NewNewsItem.Importance.Tag = old_NewNewsItem.Importance.Tag;
            // ReleaseDate is the only date field here: nullability and the time, date and combined
            // values come before the patterns.
            NewNewsItem.ReleaseDate.NullPossible = old_NewNewsItem.ReleaseDate.NullPossible;
            NewNewsItem.ReleaseDate.TimeValue = old_NewNewsItem.ReleaseDate.TimeValue;
            NewNewsItem.ReleaseDate.DateValue = old_NewNewsItem.ReleaseDate.DateValue;
            NewNewsItem.ReleaseDate.Value = old_NewNewsItem.ReleaseDate.Value;
            // Patterns are read from the MxDateTime statics, as in the campaign account date
            // fields, so every date field across both methods gets identical patterns.
            NewNewsItem.ReleaseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewNewsItem.ReleaseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewNewsItem.ReleaseDate.Key = old_NewNewsItem.ReleaseDate.Key;
            NewNewsItem.ReleaseDate.OptionListDefined = old_NewNewsItem.ReleaseDate.OptionListDefined;
            NewNewsItem.ReleaseDate.OptionListExclusive = old_NewNewsItem.ReleaseDate.OptionListExclusive;
            NewNewsItem.ReleaseDate.Mandatory = old_NewNewsItem.ReleaseDate.Mandatory;
            NewNewsItem.ReleaseDate.OptionListId = old_NewNewsItem.ReleaseDate.OptionListId;
            NewNewsItem.ReleaseDate.ResourceId = old_NewNewsItem.ReleaseDate.ResourceId;
            NewNewsItem.ReleaseDate.Modifiable = old_NewNewsItem.ReleaseDate.Modifiable;
            NewNewsItem.ReleaseDate.FieldLabel = old_NewNewsItem.ReleaseDate.FieldLabel;
            NewNewsItem.ReleaseDate.FieldName = old_NewNewsItem.ReleaseDate.FieldName;
            NewNewsItem.ReleaseDate.Tag = old_NewNewsItem.ReleaseDate.Tag;
            // KeyWords follows the text-field member set, including both character limits.
            NewNewsItem.KeyWords.MustBeUserOrGroupKey = old_NewNewsItem.KeyWords.MustBeUserOrGroupKey;
            NewNewsItem.KeyWords.MustBeUserKey = old_NewNewsItem.KeyWords.MustBeUserKey;
            NewNewsItem.KeyWords.MaximumCharacters = old_NewNewsItem.KeyWords.MaximumCharacters;
            NewNewsItem.KeyWords.MinimumCharacters = old_NewNewsItem.KeyWords.MinimumCharacters;
            NewNewsItem.KeyWords.Value = old_NewNewsItem.KeyWords.Value;
            NewNewsItem.KeyWords.Key = old_NewNewsItem.KeyWords.Key;
            NewNewsItem.KeyWords.OptionListDefined = old_NewNewsItem.KeyWords.OptionListDefined;
            NewNewsItem.KeyWords.OptionListExclusive = old_NewNewsItem.KeyWords.OptionListExclusive;
            NewNewsItem.KeyWords.Mandatory = old_NewNewsItem.KeyWords.Mandatory;
            NewNewsItem.KeyWords.OptionListId = old_NewNewsItem.KeyWords.OptionListId;
            NewNewsItem.KeyWords.ResourceId = old_NewNewsItem.KeyWords.ResourceId;
            NewNewsItem.KeyWords.Modifiable = old_NewNewsItem.KeyWords.Modifiable;
            NewNewsItem.KeyWords.FieldLabel = old_NewNewsItem.KeyWords.FieldLabel;
            NewNewsItem.KeyWords.FieldName = old_NewNewsItem.KeyWords.FieldName;
            NewNewsItem.KeyWords.Tag = old_NewNewsItem.KeyWords.Tag;
            // Abstract is copied with the same text-field members, keeping its length limits for
            // client-side checks.
            NewNewsItem.Abstract.MustBeUserOrGroupKey = old_NewNewsItem.Abstract.MustBeUserOrGroupKey;
            NewNewsItem.Abstract.MustBeUserKey = old_NewNewsItem.Abstract.MustBeUserKey;
            NewNewsItem.Abstract.MaximumCharacters = old_NewNewsItem.Abstract.MaximumCharacters;
            NewNewsItem.Abstract.MinimumCharacters = old_NewNewsItem.Abstract.MinimumCharacters;
            NewNewsItem.Abstract.Value = old_NewNewsItem.Abstract.Value;
            NewNewsItem.Abstract.Key = old_NewNewsItem.Abstract.Key;
            NewNewsItem.Abstract.OptionListDefined = old_NewNewsItem.Abstract.OptionListDefined;
            NewNewsItem.Abstract.OptionListExclusive = old_NewNewsItem.Abstract.OptionListExclusive;
            NewNewsItem.Abstract.Mandatory = old_NewNewsItem.Abstract.Mandatory;
            NewNewsItem.Abstract.OptionListId = old_NewNewsItem.Abstract.OptionListId;
            NewNewsItem.Abstract.ResourceId = old_NewNewsItem.Abstract.ResourceId;
            NewNewsItem.Abstract.Modifiable = old_NewNewsItem.Abstract.Modifiable;
            NewNewsItem.Abstract.FieldLabel = old_NewNewsItem.Abstract.FieldLabel;
            NewNewsItem.Abstract.FieldName = old_NewNewsItem.Abstract.FieldName;
            NewNewsItem.Abstract.Tag = old_NewNewsItem.Abstract.Tag;
            // StoryText ends the field list with the same text-field member set.
            NewNewsItem.StoryText.MustBeUserOrGroupKey = old_NewNewsItem.StoryText.MustBeUserOrGroupKey;
            NewNewsItem.StoryText.MustBeUserKey = old_NewNewsItem.StoryText.MustBeUserKey;
            NewNewsItem.StoryText.MaximumCharacters = old_NewNewsItem.StoryText.MaximumCharacters;
            NewNewsItem.StoryText.MinimumCharacters = old_NewNewsItem.StoryText.MinimumCharacters;
            NewNewsItem.StoryText.Value = old_NewNewsItem.StoryText.Value;
            NewNewsItem.StoryText.Key = old_NewNewsItem.StoryText.Key;
            NewNewsItem.StoryText.OptionListDefined = old_NewNewsItem.StoryText.OptionListDefined;
            NewNewsItem.StoryText.OptionListExclusive = old_NewNewsItem.StoryText.OptionListExclusive;
            NewNewsItem.StoryText.Mandatory = old_NewNewsItem.StoryText.Mandatory;
            NewNewsItem.StoryText.OptionListId = old_NewNewsItem.StoryText.OptionListId;
            NewNewsItem.StoryText.ResourceId = old_NewNewsItem.StoryText.ResourceId;
            NewNewsItem.StoryText.Modifiable = old_NewNewsItem.StoryText.Modifiable;
            NewNewsItem.StoryText.FieldLabel = old_NewNewsItem.StoryText.FieldLabel;
            NewNewsItem.StoryText.FieldName = old_NewNewsItem.StoryText.FieldName;
            NewNewsItem.StoryText.Tag = old_NewNewsItem.StoryText.Tag;
            // Owner address book and record key take the constructor's defaults, as in
            // CreateNewCampaignAccount.
            NewNewsItem.OwnerAddressBook = old_NewNewsItem.OwnerAddressBook;
            NewNewsItem.Key = old_NewNewsItem.Key;
        }
        catch (MxException eX)
        {
            // Marks failure so the caller knows errMsg is populated.
            returnCode = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = eX.ErrorDetail;
            errMsg.Message = eX.ErrorMessage;
        }
        // A true result means every assignment in the try block completed.
        return returnCode;
    }
}
