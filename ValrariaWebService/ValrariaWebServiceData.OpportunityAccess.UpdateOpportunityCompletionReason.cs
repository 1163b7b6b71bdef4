/*
 * Exposes a group of web methods that each take a login string, obtain an access object for it
 * from the address book master, switch off field labels, call one library operation and map the
 * result back to service types. An MxException becomes a false return with an ErrorMessage holding
 * the exception's detail and message, while other exception types leave the method. The two update
 * methods copy a client object field by field into a fresh library object, honouring each field's
 * Modifiable flag, call the update, and then copy every value and its metadata back through the
 * ref parameter. Two methods differ: one reads a static value and one builds MxAbAccess directly,
 * so neither uses a login string.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;


public partial class ValrariaWebServiceData: WebService
{
    /// <summary>
    /// Copies a client news item into a fresh library object, saves it, then writes every field and
    /// its metadata back into pNewsItem. Returns false with errMsg filled only when the library
    /// throws MxException; any other exception is not caught here and leaves this method. errMsg is
    /// null whenever the call returns true.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessUpdate(string sLoginString, ref NewsItem pNewsItem, out ErrorMessage errMsg)
    {
        // isOk is set false only in the catch, so any path that reaches the return without an
        // MxException reports success.
        bool isOk = true;
        // errMsg is an out parameter and must be assigned on every path. Setting it to null before
        // the try means the success path needs nothing more, and only the catch replaces it.
        errMsg = null;
        try
        {
            // A new access object is built from the login string on every call, so nothing about
            // the session is held between requests.
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            // The login string goes to CreateNewsItemAccess as received; this method does no
            // checking of its own on it.
            Valraria.Data.NewsItemAccess pAccess = pAddressBookMaster.CreateNewsItemAccess(sLoginString);
            // Field labels are switched off here, so the FieldLabel values copied back later come
            // from whatever the library fills in without them.
            pAccess.PopulateFieldLabels = false;
            // The input is a newly constructed library object, not one read from storage. The
            // Modifiable checks below therefore use the flags of a fresh instance, and the
            // Modifiable values the client sends are never consulted.
            Valraria.Data.NewsItem NewsItemInput = new Valraria.Data.NewsItem();
            // The key is applied only when the client sends a non-empty one. With a null or empty
            // key the object keeps the key a new instance starts with, and Update works on that.
            if (pNewsItem.Key != null && pNewsItem.Key.Length > 0)
            {
                NewsItemInput.ResetKey(pNewsItem.Key);
            }
            // Each field is copied only if the new library object marks it Modifiable. Client
            // values for other fields are dropped without an error, and the real flag goes back to
            // the client afterwards.
            if (NewsItemInput.Headline.Modifiable)
            {
                // A null string value is skipped, so the field keeps the value a new instance
                // starts with. The Tag is still copied, even when it is null.
                if (pNewsItem.Headline.Value != null)
                {
                    NewsItemInput.Headline.Value = pNewsItem.Headline.Value;
                }
                // The cast to object is a widening conversion and cannot fail, unlike the cast
                // back to string during copy-back.
                NewsItemInput.Headline.Tag = ((System.Object)(pNewsItem.Headline.Tag));
            }
            // UserContext follows the same rules as Headline: it is copied only when modifiable,
            // its value is skipped when null, and its Tag is always copied.
            if (NewsItemInput.UserContext.Modifiable)
            {
                if (pNewsItem.UserContext.Value != null)
                {
                    NewsItemInput.UserContext.Value = pNewsItem.UserContext.Value;
                }
                NewsItemInput.UserContext.Tag = ((System.Object)(pNewsItem.UserContext.Tag));
            }
            if (NewsItemInput.LinkType.Modifiable)
            {
                // LinkType and Importance are copied without a null check, so the client value is
                // always applied whenever the field is modifiable.
                NewsItemInput.LinkType.Value = pNewsItem.LinkType.Value;
                NewsItemInput.LinkType.Tag = ((System.Object)(pNewsItem.LinkType.Tag));
            }
            if (NewsItemInput.Importance.Modifiable)
            {
                // Importance follows the LinkType rule, so whatever value the client sends
                // replaces the fresh instance's value.
                NewsItemInput.Importance.Value = pNewsItem.Importance.Value;
                NewsItemInput.Importance.Tag = ((System.Object)(pNewsItem.Importance.Tag));
            }
            if (NewsItemInput.ReleaseDate.Modifiable)
            {
                // The time part, the date part and the full value are each applied only when
                // non-null. Value is assigned after the two parts, so changing this order changes
                // which assignment comes last.
                if (pNewsItem.ReleaseDate.TimeValue != null)
                {
                    NewsItemInput.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                }
                if (pNewsItem.ReleaseDate.DateValue != null)
                {
                    NewsItemInput.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                }
                if (pNewsItem.ReleaseDate.Value != null)
                {
                    NewsItemInput.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                }
                // The Tag is copied even when all three date values were null and skipped.
                NewsItemInput.ReleaseDate.Tag = ((System.Object)(pNewsItem.ReleaseDate.Tag));
            }
            // KeyWords, Abstract and StoryText repeat the Headline pattern exactly, so a change to
            // the copy rules has to be made in each of these blocks.
            if (NewsItemInput.KeyWords.Modifiable)
            {
                if (pNewsItem.KeyWords.Value != null)
                {
                    NewsItemInput.KeyWords.Value = pNewsItem.KeyWords.Value;
                }
                NewsItemInput.KeyWords.Tag = ((System.Object)(pNewsItem.KeyWords.Tag));
            }
            if (NewsItemInput.Abstract.Modifiable)
            {
                if (pNewsItem.Abstract.Value != null)
                {
                    NewsItemInput.Abstract.Value = pNewsItem.Abstract.Value;
                }
                NewsItemInput.Abstract.Tag = ((System.Object)(pNewsItem.Abstract.Tag));
            }
            if (NewsItemInput.StoryText.Modifiable)
            {
                if (pNewsItem.StoryText.Value != null)
                {
                    NewsItemInput.StoryText.Value = pNewsItem.StoryText.Value;
                }
                NewsItemInput.StoryText.Tag = ((System.Object)(pNewsItem.StoryText.Tag));
            }
            // A null owner address book leaves the instance default in place instead of clearing
            // it.
            if (pNewsItem.OwnerAddressBook != null)
            {
                NewsItemInput.OwnerAddressBook = pNewsItem.OwnerAddressBook;
            }
            // Everything after this line runs only if Update does not throw. If it throws,
            // pNewsItem goes back exactly as the client sent it, apart from what the serializer
            // does.
            pAccess.Update(NewsItemInput);
            // After the update, every field's value and metadata are copied back, so the client
            // sees what the library actually stored and which limits apply.
            pNewsItem.Headline.Modifiable = NewsItemInput.Headline.Modifiable;
            pNewsItem.Headline.MustBeUserOrGroupKey = NewsItemInput.Headline.MustBeUserOrGroupKey;
            pNewsItem.Headline.MustBeUserKey = NewsItemInput.Headline.MustBeUserKey;
            pNewsItem.Headline.MaximumCharacters = NewsItemInput.Headline.MaximumCharacters;
            pNewsItem.Headline.MinimumCharacters = NewsItemInput.Headline.MinimumCharacters;
            // Value is overwritten with the library's copy. For example, a client that sends
            // Headline "X" while Headline is not modifiable never has "X" applied, and gets back
            // whatever the library object holds after Update.
            pNewsItem.Headline.Value = NewsItemInput.Headline.Value;
            pNewsItem.Headline.Key = NewsItemInput.Headline.Key;
            pNewsItem.Headline.OptionListDefined = NewsItemInput.Headline.OptionListDefined;
            pNewsItem.Headline.OptionListExclusive = NewsItemInput.Headline.OptionListExclusive;
            pNewsItem.Headline.Mandatory = NewsItemInput.Headline.Mandatory;
            pNewsItem.Headline.OptionListId = NewsItemInput.Headline.OptionListId;
            pNewsItem.Headline.ResourceId = NewsItemInput.Headline.ResourceId;
            pNewsItem.Headline.FieldLabel = NewsItemInput.Headline.FieldLabel;
            pNewsItem.Headline.FieldName = NewsItemInput.Headline.FieldName;
            // Inside the library Tag is an object, but on the wire it is a string. The cast
            // succeeds for strings and null; any other type stored in Tag throws
            // InvalidCastException, which the MxException handler does not catch.
            pNewsItem.Headline.Tag = ((string)(NewsItemInput.Headline.Tag));
            // UserContext returns the same metadata set as Headline, including the user and group
            // key flags and the character limits.
            pNewsItem.UserContext.Modifiable = NewsItemInput.UserContext.Modifiable;
            pNewsItem.UserContext.MustBeUserOrGroupKey = NewsItemInput.UserContext.MustBeUserOrGroupKey;
            pNewsItem.UserContext.MustBeUserKey = NewsItemInput.UserContext.MustBeUserKey;
            pNewsItem.UserContext.MaximumCharacters = NewsItemInput.UserContext.MaximumCharacters;
            pNewsItem.UserContext.MinimumCharacters = NewsItemInput.UserContext.MinimumCharacters;
            pNewsItem.UserContext.Value = NewsItemInput.UserContext.Value;
            pNewsItem.UserContext.Key = NewsItemInput.UserContext.Key;
            pNewsItem.UserContext.OptionListDefined = NewsItemInput.UserContext.OptionListDefined;
            pNewsItem.UserContext.OptionListExclusive = NewsItemInput.UserContext.OptionListExclusive;
            pNewsItem.UserContext.Mandatory = NewsItemInput.UserContext.Mandatory;
            pNewsItem.UserContext.OptionListId = NewsItemInput.UserContext.OptionListId;
            pNewsItem.UserContext.ResourceId = NewsItemInput.UserContext.ResourceId;
            pNewsItem.UserContext.FieldLabel = NewsItemInput.UserContext.FieldLabel;
            pNewsItem.UserContext.FieldName = NewsItemInput.UserContext.FieldName;
            // This is the same string cast as for Headline, because System.String and string are
            // the same type.
            pNewsItem.UserContext.Tag = ((System.String)(NewsItemInput.UserContext.Tag));
            // LinkType returns MaximumValue and MinimumValue instead of character limits and user
            // key flags, so its metadata set differs from that of the text fields.
            pNewsItem.LinkType.Modifiable = NewsItemInput.LinkType.Modifiable;
            pNewsItem.LinkType.Value = NewsItemInput.LinkType.Value;
            pNewsItem.LinkType.MaximumValue = NewsItemInput.LinkType.MaximumValue;
            pNewsItem.LinkType.MinimumValue = NewsItemInput.LinkType.MinimumValue;
            pNewsItem.LinkType.Key = NewsItemInput.LinkType.Key;
            pNewsItem.LinkType.OptionListDefined = NewsItemInput.LinkType.OptionListDefined;
            pNewsItem.LinkType.OptionListExclusive = NewsItemInput.LinkType.OptionListExclusive;
            pNewsItem.LinkType.Mandatory = NewsItemInput.LinkType.Mandatory;
            pNewsItem.LinkType.OptionListId = NewsItemInput.LinkType.OptionListId;
            pNewsItem.LinkType.ResourceId = NewsItemInput.LinkType.ResourceId;
            pNewsItem.LinkType.FieldLabel = NewsItemInput.LinkType.FieldLabel;
            pNewsItem.LinkType.FieldName = NewsItemInput.LinkType.FieldName;
            pNewsItem.LinkType.Tag = ((System.String)(NewsItemInput.LinkType.Tag));
            // Importance returns the same metadata set as LinkType.
            pNewsItem.Importance.Modifiable = NewsItemInput.Importance.Modifiable;
            pNewsItem.Importance.Value = NewsItemInput.Importance.Value;
            pNewsItem.Importance.MaximumValue = NewsItemInput.Importance.MaximumValue;
            pNewsItem.Importance.MinimumValue = NewsItemInput.Importance.MinimumValue;
            pNewsItem.Importance.Key = NewsItemInput.Importance.Key;
            pNewsItem.Importance.OptionListDefined = NewsItemInput.Importance.OptionListDefined;
            pNewsItem.Importance.OptionListExclusive = NewsItemInput.Importance.OptionListExclusive;
            pNewsItem.Importance.Mandatory = NewsItemInput.Importance.Mandatory;
            pNewsItem.Importance.OptionListId = NewsItemInput.Importance.OptionListId;
            pNewsItem.Importance.ResourceId = NewsItemInput.Importance.ResourceId;
            pNewsItem.Importance.FieldLabel = NewsItemInput.Importance.FieldLabel;
            pNewsItem.Importance.FieldName = NewsItemInput.Importance.FieldName;
            pNewsItem.Importance.Tag = ((System.String)(NewsItemInput.Importance.Tag));
            // ReleaseDate adds NullPossible and returns all three date values, including any the
            // client left null on the way in.
            pNewsItem.ReleaseDate.Modifiable = NewsItemInput.ReleaseDate.Modifiable;
            pNewsItem.ReleaseDate.NullPossible = NewsItemInput.ReleaseDate.NullPossible;
            pNewsItem.ReleaseDate.TimeValue = NewsItemInput.ReleaseDate.TimeValue;
            pNewsItem.ReleaseDate.DateValue = NewsItemInput.ReleaseDate.DateValue;
            pNewsItem.ReleaseDate.Value = NewsItemInput.ReleaseDate.Value;
            // The three date patterns come from static members of MxDateTime rather than from this
            // field, so every date field returns the same patterns.
            pNewsItem.ReleaseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pNewsItem.ReleaseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The rest of the ReleaseDate metadata follows the pattern shared by every field.
            pNewsItem.ReleaseDate.Key = NewsItemInput.ReleaseDate.Key;
            pNewsItem.ReleaseDate.OptionListDefined = NewsItemInput.ReleaseDate.OptionListDefined;
            pNewsItem.ReleaseDate.OptionListExclusive = NewsItemInput.ReleaseDate.OptionListExclusive;
            pNewsItem.ReleaseDate.Mandatory = NewsItemInput.ReleaseDate.Mandatory;
            pNewsItem.ReleaseDate.OptionListId = NewsItemInput.ReleaseDate.OptionListId;
            pNewsItem.ReleaseDate.ResourceId = NewsItemInput.ReleaseDate.ResourceId;
            pNewsItem.ReleaseDate.FieldLabel = NewsItemInput.ReleaseDate.FieldLabel;
            pNewsItem.ReleaseDate.FieldName = NewsItemInput.ReleaseDate.FieldName;
            pNewsItem.ReleaseDate.Tag = ((System.String)(NewsItemInput.ReleaseDate.Tag));
            // KeyWords, Abstract and StoryText return the same metadata set as Headline.
            pNewsItem.KeyWords.Modifiable = NewsItemInput.KeyWords.Modifiable;
            pNewsItem.KeyWords.MustBeUserOrGroupKey = NewsItemInput.KeyWords.MustBeUserOrGroupKey;
            pNewsItem.KeyWords.MustBeUserKey = NewsItemInput.KeyWords.MustBeUserKey;
            pNewsItem.KeyWords.MaximumCharacters = NewsItemInput.KeyWords.MaximumCharacters;
            pNewsItem.KeyWords.MinimumCharacters = NewsItemInput.KeyWords.MinimumCharacters;
            pNewsItem.KeyWords.Value = NewsItemInput.KeyWords.Value;
            pNewsItem.KeyWords.Key = NewsItemInput.KeyWords.Key;
            pNewsItem.KeyWords.OptionListDefined = NewsItemInput.KeyWords.OptionListDefined;
            pNewsItem.KeyWords.OptionListExclusive = NewsItemInput.KeyWords.OptionListExclusive;
            pNewsItem.KeyWords.Mandatory = NewsItemInput.KeyWords.Mandatory;
            pNewsItem.KeyWords.OptionListId = NewsItemInput.KeyWords.OptionListId;
            pNewsItem.KeyWords.ResourceId = NewsItemInput.KeyWords.ResourceId;
            pNewsItem.KeyWords.FieldLabel = NewsItemInput.KeyWords.FieldLabel;
            pNewsItem.KeyWords.FieldName = NewsItemInput.KeyWords.FieldName;
            pNewsItem.KeyWords.Tag = ((System.String)(NewsItemInput.KeyWords.Tag));
            pNewsItem.Abstract.Modifiable = NewsItemInput.Abstract.Modifiable;
            pNewsItem.Abstract.MustBeUserOrGroupKey = NewsItemInput.Abstract.MustBeUserOrGroupKey;
            pNewsItem.Abstract.MustBeUserKey = NewsItemInput.Abstract.MustBeUserKey;
            pNewsItem.Abstract.MaximumCharacters = NewsItemInput.Abstract.MaximumCharacters;
            pNewsItem.Abstract.MinimumCharacters = NewsItemInput.Abstract.MinimumCharacters;
            pNewsItem.Abstract.Value = NewsItemInput.Abstract.Value;
            pNewsItem.Abstract.Key = NewsItemInput.Abstract.Key;
            pNewsItem.Abstract.OptionListDefined = NewsItemInput.Abstract.OptionListDefined;
            pNewsItem.Abstract.OptionListExclusive = NewsItemInput.Abstract.OptionListExclusive;
            pNewsItem.Abstract.Mandatory = NewsItemInput.Abstract.Mandatory;
            pNewsItem.Abstract.OptionListId = NewsItemInput.Abstract.OptionListId;
            pNewsItem.Abstract.ResourceId = NewsItemInput.Abstract.ResourceId;
            pNewsItem.Abstract.FieldLabel = NewsItemInput.Abstract.FieldLabel;
            pNewsItem.Abstract.FieldName = NewsItemInput.Abstract.FieldName;
            pNewsItem.Abstract.Tag = ((System.String)(NewsItemInput.Abstract.Tag));
            pNewsItem.StoryText.Modifiable = NewsItemInput.StoryText.Modifiable;
            pNewsItem.StoryText.MustBeUserOrGroupKey = NewsItemInput.StoryText.MustBeUserOrGroupKey;
            pNewsItem.StoryText.MustBeUserKey = NewsItemInput.StoryText.MustBeUserKey;
            pNewsItem.StoryText.MaximumCharacters = NewsItemInput.StoryText.MaximumCharacters;
            pNewsItem.StoryText.MinimumCharacters = NewsItemInput.StoryText.MinimumCharacters;
            pNewsItem.StoryText.Value = NewsItemInput.StoryText.Value;
            pNewsItem.StoryText.Key = NewsItemInput.StoryText.Key;
            pNewsItem.StoryText.OptionListDefined = NewsItemInput.StoryText.OptionListDefined;
            pNewsItem.StoryText.OptionListExclusive = NewsItemInput.StoryText.OptionListExclusive;
            pNewsItem.StoryText.Mandatory = NewsItemInput.StoryText.Mandatory;
            pNewsItem.StoryText.OptionListId = NewsItemInput.StoryText.OptionListId;
            pNewsItem.StoryText.ResourceId = NewsItemInput.StoryText.ResourceId;
            pNewsItem.StoryText.FieldLabel = NewsItemInput.StoryText.FieldLabel;
            pNewsItem.StoryText.FieldName = NewsItemInput.StoryText.FieldName;
            pNewsItem.StoryText.Tag = ((System.String)(NewsItemInput.StoryText.Tag));
            // OwnerAddressBook is returned unconditionally, so a client that sent null receives
            // the value the library object holds after Update.
            pNewsItem.OwnerAddressBook = NewsItemInput.OwnerAddressBook;
            // The key is returned last, so a caller that sent no key receives the key the library
            // holds after Update.
            pNewsItem.Key = NewsItemInput.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException reaches this handler, and it is not rethrown, so the false flag and
            // errMsg are the only failure signal the client receives.
            isOk = false;
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage pass to the client; no other part of the exception
            // is carried over.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // errMsg is non-null exactly when this returns false, because only the catch assigns it.
        return isOk;
    }
    
    /// <summary>
    /// Reads the corporate currency key for the login string's user access and returns it through
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool UserAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            // A UserAccess is created from the login string in the same way the news item method
            // creates its own access object.
            Valraria.Data.UserAccess pAccess = pAddressBookMaster.CreateUserAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if the read returns. On an MxException the caller gets
            // back the string it passed in.
            ReturnValue = pAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Asks the address access object for the fourth-quarter start date of fiscalYear and returns
    /// it as a string. The year is passed on without any range check here.
    /// </summary>
    [WebMethod]
    public bool AddressAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.AddressAccess pAccess = pAddressBookMaster.CreateAddressAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // The date comes back as a string in whatever form the library produces; this method
            // does no parsing or conversion.
            ReturnValue = pAccess.GetQ4StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Converts dAmount, in the currency named by sCurrencyKey, to the corporate currency as of
    /// sEffectiveDateTime. All three inputs reach the library exactly as received, and the date
    /// stays a string.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            // This access comes from CreateDocumentAccess, while the currency key read above uses
            // a UserAccess.
            Valraria.Data.DocumentAccess pAccess = pAddressBookMaster.CreateDocumentAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // On an MxException ReturnValue is left untouched, so a failed conversion returns
            // false together with the caller's original number, not zero.
            ReturnValue = pAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// The month travels as a ref parameter and is converted in both directions, so the client gets
    /// back whatever the library leaves in it.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.UserAccess pAccess = pAddressBookMaster.CreateUserAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // This cast converts between the service enum and the library enum by their underlying
            // number. The two enums must keep the same numbering, or the wrong month is looked up.
            Valraria.Data.FiscalYearStartMonth month_Valraria = ((Valraria.Data.FiscalYearStartMonth)(month));
            // The library receives the converted enum value, and the month name comes back in
            // ReturnValue.
            ReturnValue = pAccess.GetMonthName(month_Valraria);
            // The same numeric cast converts the month back, so a month the library leaves
            // unchanged returns to the client unchanged.
            month = ((FiscalYearStartMonth)(month_Valraria));
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Saves an opportunity completion reason with the same copy-in, update and copy-back steps as
    /// NewsItemAccessUpdate, but only for the Name and StatusId fields.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessUpdateOpportunityCompletionReason(string sLoginString, ref OpportunityCompletionReason pReason, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.OpportunityAccess pAccess = pAddressBookMaster.CreateOpportunityAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // As with news items, the input is a fresh library object, so the Modifiable checks
            // below use its flags rather than the client's.
            Valraria.Data.OpportunityCompletionReason OpportunityCompletionReasonInput = new Valraria.Data.OpportunityCompletionReason();
            // Only a non-empty key is applied, and the rule for an empty key is the same as for
            // news items.
            if (pReason.Key != null && pReason.Key.Length > 0)
            {
                OpportunityCompletionReasonInput.ResetKey(pReason.Key);
            }
            if (OpportunityCompletionReasonInput.Name.Modifiable)
            {
                if (pReason.Name.Value != null)
                {
                    // A null Name value is skipped, leaving the fresh instance's value in place.
                    OpportunityCompletionReasonInput.Name.Value = pReason.Name.Value;
                }
                // The Tag is copied even when Name.Value was skipped.
                OpportunityCompletionReasonInput.Name.Tag = ((System.Object)(pReason.Name.Tag));
            }
            if (OpportunityCompletionReasonInput.StatusId.Modifiable)
            {
                // StatusId is copied with no null check whenever it is modifiable.
                OpportunityCompletionReasonInput.StatusId.Value = pReason.StatusId.Value;
                OpportunityCompletionReasonInput.StatusId.Tag = ((System.Object)(pReason.StatusId.Tag));
            }
            if (pReason.OwnerAddressBook != null)
            {
                // A null owner address book leaves the instance default in place, as in the news
                // item method.
                OpportunityCompletionReasonInput.OwnerAddressBook = pReason.OwnerAddressBook;
            }
            // Copy-back happens only after a successful update. Here Modifiable is returned after
            // the other metadata rather than first, but the values are the same either way.
            pAccess.UpdateOpportunityCompletionReason(OpportunityCompletionReasonInput);
            // Name metadata comes back in full, so the client sees the character limits, option
            // list settings and mandatory flag that apply.
            pReason.Name.MustBeUserOrGroupKey = OpportunityCompletionReasonInput.Name.MustBeUserOrGroupKey;
            pReason.Name.MustBeUserKey = OpportunityCompletionReasonInput.Name.MustBeUserKey;
            pReason.Name.MaximumCharacters = OpportunityCompletionReasonInput.Name.MaximumCharacters;
            pReason.Name.MinimumCharacters = OpportunityCompletionReasonInput.Name.MinimumCharacters;
            // Value is overwritten with the library's copy. For example, a client that sent Name
            // "Lost" while Name was not modifiable receives what the fresh object holds after the
            // update, not "Lost".
            pReason.Name.Value = OpportunityCompletionReasonInput.Name.Value;
            pReason.Name.Key = OpportunityCompletionReasonInput.Name.Key;
            pReason.Name.OptionListDefined = OpportunityCompletionReasonInput.Name.OptionListDefined;
            pReason.Name.OptionListExclusive = OpportunityCompletionReasonInput.Name.OptionListExclusive;
            pReason.Name.Mandatory = OpportunityCompletionReasonInput.Name.Mandatory;
            pReason.Name.OptionListId = OpportunityCompletionReasonInput.Name.OptionListId;
            pReason.Name.ResourceId = OpportunityCompletionReasonInput.Name.ResourceId;
            pReason.Name.Modifiable = OpportunityCompletionReasonInput.Name.Modifiable;
            pReason.Name.FieldLabel = OpportunityCompletionReasonInput.Name.FieldLabel;
            pReason.Name.FieldName = OpportunityCompletionReasonInput.Name.FieldName;
            // This is the same string cast as in the news item method, with the same
            // InvalidCastException limit for a non-string Tag.
            pReason.Name.Tag = ((System.String)(OpportunityCompletionReasonInput.Name.Tag));
            // StatusId returns value bounds instead of character limits, like LinkType and
            // Importance on news items.
            pReason.StatusId.Value = OpportunityCompletionReasonInput.StatusId.Value;
            pReason.StatusId.MaximumValue = OpportunityCompletionReasonInput.StatusId.MaximumValue;
            pReason.StatusId.MinimumValue = OpportunityCompletionReasonInput.StatusId.MinimumValue;
            pReason.StatusId.Key = OpportunityCompletionReasonInput.StatusId.Key;
            pReason.StatusId.OptionListDefined = OpportunityCompletionReasonInput.StatusId.OptionListDefined;
            pReason.StatusId.OptionListExclusive = OpportunityCompletionReasonInput.StatusId.OptionListExclusive;
            pReason.StatusId.Mandatory = OpportunityCompletionReasonInput.StatusId.Mandatory;
            pReason.StatusId.OptionListId = OpportunityCompletionReasonInput.StatusId.OptionListId;
            pReason.StatusId.ResourceId = OpportunityCompletionReasonInput.StatusId.ResourceId;
            pReason.StatusId.Modifiable = OpportunityCompletionReasonInput.StatusId.Modifiable;
            pReason.StatusId.FieldLabel = OpportunityCompletionReasonInput.StatusId.FieldLabel;
            pReason.StatusId.FieldName = OpportunityCompletionReasonInput.StatusId.FieldName;
            pReason.StatusId.Tag = ((System.String)(OpportunityCompletionReasonInput.StatusId.Tag));
            // OwnerAddressBook comes back unconditionally, so a client that sent null gets the
            // library's value.
            pReason.OwnerAddressBook = OpportunityCompletionReasonInput.OwnerAddressBook;
            // The key is returned so the client holds the key the library has after the update.
            pReason.Key = OpportunityCompletionReasonInput.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Reads a static member of MxSearchString. No login string and no access object are involved.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateNextFiscalQuarterCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            // The catch below has an effect only if reading this static member throws MxException.
            ReturnValue = Valraria.Data.MxSearchString.DateNextFiscalQuarterCode;
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Returns the next quarter end date as a string, through an AbEntryAccess created from the
    /// login string.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess pAccess = pAddressBookMaster.CreateAbEntryAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // ReturnValue keeps the caller's value if the library throws MxException.
            ReturnValue = pAccess.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Returns the first-quarter end date of fiscalYear through a UdfAccess object. The year is
    /// passed on unchecked.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess pAccess = pAddressBookMaster.CreateUdfAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // The result is a string in the library's own form, as with the Q4 start date above.
            ReturnValue = pAccess.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Clears the recent entry list through a FavoriteListAccess. Nothing is returned besides the
    /// flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessClearRecentEntryList(string sLoginString, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess pAccess = pAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            // A true result means only that ClearRecentEntryList returned without throwing
            // MxException.
            pAccess.ClearRecentEntryList();
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Unlike the other methods, this one takes no login string: it builds MxAbAccess directly with
    /// new instead of going through the address book master.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetCurrentFiscalMonth(ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.MxAbAccess pAccess = new Valraria.Data.MxAbAccess();
            // Field labels are switched off here too, even though this access object was not
            // created from a login.
            pAccess.PopulateFieldLabels = false;
            // The fiscal month comes back as an int. ReturnValue keeps the caller's value if the
            // call throws MxException.
            ReturnValue = pAccess.GetCurrentFiscalMonth();
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Reads the sales team option list and converts each library option into a service Option,
    /// field by field.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadSalesTeamList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.OpportunityAccess pAccess = pAddressBookMaster.CreateOpportunityAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            Valraria.Data.OptionList pOptionList = pAccess.ReadSalesTeamList();
            // The array is sized from Count, so an empty sales team list gives a zero-length
            // array, not null.
            ReturnValue = new Option[pOptionList.Count];
            // Indexing runs from 0 to Count minus 1. For example, a list with 3 entries fills
            // ReturnValue[0] to ReturnValue[2].
            for (int i = 0; (i < pOptionList.Count); i = (i + 1))
            {
                // Each slot needs its own Option, because a new array holds only null references.
                ReturnValue[i] = new Option();
                // Tag is cast to string in the same way and with the same limit as the news item
                // fields.
                ReturnValue[i].Tag = ((System.String)(pOptionList[i].Tag));
                ReturnValue[i].Default = pOptionList[i].Default;
                ReturnValue[i].Inactive = pOptionList[i].Inactive;
                ReturnValue[i].AlternateSortValue = pOptionList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = pOptionList[i].FieldValue;
                ReturnValue[i].DisplayValue = pOptionList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = pOptionList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = pOptionList[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = pOptionList[i].OwnerAddressBook;
                // The key is copied along with the display and field values, so each returned
                // option identifies its library entry.
                ReturnValue[i].Key = pOptionList[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // ReturnValue is assigned before the loop, so an MxException thrown inside the loop
            // leaves it holding a partly filled array when this returns false.
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isOk;
    }
    
    /// <summary>
    /// Passes sourceKey and targetKey to UpdateOrderDesk unchanged and in that order. The method
    /// does no check of its own on either key and has no output beyond the flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateOrderDesk(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool isOk = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess pAccess = pAddressBookMaster.CreateAbEntryAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            pAccess.UpdateOrderDesk(sourceKey, targetKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            isOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // As in every method here, a false return with a filled errMsg is the only reported
        // failure, and other exception types leave the method.
        return isOk;
    }
}
