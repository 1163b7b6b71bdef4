/*
 * Exposes four web methods on the partial service class, each wrapping one operation of a
 * Valraria.Data access object. Every method has the same shape: it obtains an access object, turns
 * off PopulateFieldLabels, performs its single operation, and returns true. If an MxException is
 * thrown, the method returns false instead, with the exception's message and detail copied into
 * the ErrorMessage out parameter. Three methods build their access object through the
 * AddressBookMaster from GetAddressBookMaster, keyed by the caller's login string; the fiscal-year
 * method constructs one directly and takes no login. Exceptions of any other type are not caught
 * and leave the method unhandled. NewsItemAccessInsert is the only method that converts data:
 * caller fields go into a fresh item, the item is inserted, and its final state is copied back
 * through the ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using Valraria.WebService.Common;

namespace Valraria.WebService.Data
{
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {

    #region AppointmentAccess Methods
        /// <summary>
        /// Sets CarryForward on an appointment access object created for the given login and
        /// returns true unless an MxException is thrown. The only effect visible here is that
        /// property assignment, so whatever it changes lives in the CarryForward setter.
        /// </summary>
        [WebMethod]
        public bool AppointmentAccessSetCarryForward(string sLoginString, bool b, out ErrorMessage errMsg)
        {
            // Starts as true so that success is the result unless the catch block runs.
            bool retval = true;
            // As an out parameter, errMsg must be assigned on every path; null on the success path
            // means the caller has no error to read.
            errMsg = null;
            try
            {

                AddressBookMaster abMaster = GetAddressBookMaster();
                // A new access object is created on every call from the login string, so no access
                // state carries over between web requests.
                AppointmentAccess access = abMaster.CreateAppointmentAccess(sLoginString);
                // Field-label population is switched off before the operation, for this access
                // object only.
                access.PopulateFieldLabels = false;
                access.CarryForward = b;
            }
            catch (MxException e)
            {
                // Only MxException is turned into a false result; any other exception type leaves
                // this method unhandled and errMsg is not filled.
                retval = false;
                errMsg = new ErrorMessage();
                // Detail and Message are copied separately from the exception's ErrorDetail and
                // ErrorMessage into the serializable ErrorMessage returned to the caller.
                errMsg.Detail = e.ErrorDetail;
                errMsg.Message = e.ErrorMessage;
            }
            return retval;
        }
        #endregion AppointmentAccess Methods

        #region MxAbAccess Methods
        /// <summary>
        /// Saves the fiscal-year start month and hands the possibly updated value back through the
        /// ref parameter. Unlike the other methods, it takes no login string and does not go
        /// through AddressBookMaster.
        /// </summary>
        [WebMethod]
        public bool MxAbAccessSaveFiscalYearStartMonth(ref FiscalYearStartMonth startMonth,
            out ErrorMessage errMsg)
        {
            bool retval = true;
            errMsg = null;
            try
            {
                MxAbAccess access = null;
                // Constructed directly with new rather than created by the address book master, so
                // no login string is involved.
                access = new MxAbAccess();
                access.PopulateFieldLabels = false;

                // The parameter is assigned to a Valraria.Data.FiscalYearStartMonth variable, so
                // its type must be assignable to that data-layer type, and the reverse assignment
                // below needs the same in the other direction.
                Valraria.Data.FiscalYearStartMonth newStartMonth = startMonth;
                access.SaveFiscalYearStartMonth(newStartMonth);
                // Writing back through ref lets the caller see the value as it stands after
                // SaveFiscalYearStartMonth returns. If the save throws, this line is skipped and
                // startMonth keeps what the caller sent.
                startMonth = newStartMonth;
            }
            catch (MxException e)
            {
                retval = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = e.ErrorDetail;
                errMsg.Message = e.ErrorMessage;
            }
            return retval;
        }
        #endregion MxAbAccess Methods

        #region NewsItemAccess Methods
        /// <summary>
        /// Inserts a news item and returns it through the ref parameter with the values,
        /// constraints and key it holds after insertion. On an MxException the method returns
        /// false; when the failure comes from Insert or earlier, pNewsItem is returned as it was
        /// sent.
        /// </summary>
        [WebMethod]
        public bool NewsItemAccessInsert(string sLoginString, ref NewsItem pNewsItem,
            out ErrorMessage errMsg)
        {
            bool retval = true;
            errMsg = null;
            try
            {

                AddressBookMaster abMaster = GetAddressBookMaster();
                NewsItemAccess access = abMaster.CreateNewsItemAccess(sLoginString);
                access.PopulateFieldLabels = false;

                // A fresh data object supplies the defaults. Caller values are copied only onto
                // fields this new object reports as Modifiable, so a field that is not modifiable
                // keeps its default whatever the caller sent.
                Valraria.Data.NewsItem newsitem = new Valraria.Data.NewsItem();
                if (newsitem.Headline.Modifiable)
                {
                    // A null or empty caller string is skipped, so the new item keeps its own
                    // default. For example, a Headline of "" leaves newsitem.Headline.Value
                    // untouched, while the Tag on the next line is still copied.
                    if (pNewsItem.Headline.Value != null && pNewsItem.Headline.Value != "")
                    {
                        newsitem.Headline.Value = pNewsItem.Headline.Value;
                    }
                    newsitem.Headline.Tag = pNewsItem.Headline.Tag;
                }
                if (newsitem.UserContext.Modifiable)
                {
                    if (pNewsItem.UserContext.Value != null && pNewsItem.UserContext.Value != "")
                    {
                        newsitem.UserContext.Value = pNewsItem.UserContext.Value;
                    }
                    newsitem.UserContext.Tag = pNewsItem.UserContext.Tag;
                }
                if (newsitem.LinkType.Modifiable)
                {
                    // LinkType and Importance values are copied without any emptiness check,
                    // unlike the string fields, so the caller's value always replaces the default
                    // when the field is modifiable.
                    newsitem.LinkType.Value = pNewsItem.LinkType.Value;
                    newsitem.LinkType.Tag = pNewsItem.LinkType.Tag;
                }
                if (newsitem.Importance.Modifiable)
                {
                    newsitem.Importance.Value = pNewsItem.Importance.Value;
                    newsitem.Importance.Tag = pNewsItem.Importance.Tag;
                }
                if (newsitem.ReleaseDate.Modifiable)
                {
                    // The time part, date part and combined Value of the release date are each
                    // copied only when non-empty, and Value is assigned last, after TimeValue and
                    // DateValue.
                    if (pNewsItem.ReleaseDate.TimeValue != null && pNewsItem.ReleaseDate.TimeValue != "")
                    {
                        newsitem.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                    }
                    if (pNewsItem.ReleaseDate.DateValue != null && pNewsItem.ReleaseDate.DateValue != "")
                    {
                        newsitem.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                    }
                    if (pNewsItem.ReleaseDate.Value != null && pNewsItem.ReleaseDate.Value != "")
                    {
                        newsitem.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                    }
                    newsitem.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
                }
                if (newsitem.KeyWords.Modifiable)
                {
                    if (pNewsItem.KeyWords.Value != null && pNewsItem.KeyWords.Value != "")
                    {
                        newsitem.KeyWords.Value = pNewsItem.KeyWords.Value;
                    }
                    newsitem.KeyWords.Tag = pNewsItem.KeyWords.Tag;
                }
                if (newsitem.Abstract.Modifiable)
                {
                    if (pNewsItem.Abstract.Value != null && pNewsItem.Abstract.Value != "")
                    {
                        newsitem.Abstract.Value = pNewsItem.Abstract.Value;
                    }
                    newsitem.Abstract.Tag = pNewsItem.Abstract.Tag;
                }
                if (newsitem.StoryText.Modifiable)
                {
                    if (pNewsItem.StoryText.Value != null && pNewsItem.StoryText.Value != "")
                    {
                        newsitem.StoryText.Value = pNewsItem.StoryText.Value;
                    }
                    newsitem.StoryText.Tag = pNewsItem.StoryText.Tag;
                }
                // OwnerAddressBook is not gated by a Modifiable flag; only a null or empty string
                // keeps the new item's default.
                if (pNewsItem.OwnerAddressBook != null && pNewsItem.OwnerAddressBook != "")
                {
                    newsitem.OwnerAddressBook = pNewsItem.OwnerAddressBook;
                }
                // Everything after this call runs only if Insert succeeds, so the copy-back never
                // happens for a failed insert.
                access.Insert(newsitem);
                // From here on, the caller's object is overwritten with the inserted item's full
                // field state: the constraint flags and limits, option-list settings, labels and
                // names, and the values themselves.
                pNewsItem.Headline.Modifiable = newsitem.Headline.Modifiable;
                pNewsItem.Headline.MustBeUserOrGroupKey = newsitem.Headline.MustBeUserOrGroupKey;
                pNewsItem.Headline.MustBeUserKey = newsitem.Headline.MustBeUserKey;
                pNewsItem.Headline.MaximumCharacters = newsitem.Headline.MaximumCharacters;
                pNewsItem.Headline.MinimumCharacters = newsitem.Headline.MinimumCharacters;
                // Value is taken back from newsitem even when the caller sent one, so the caller
                // receives what the item holds after Insert, including any default kept for
                // skipped fields.
                pNewsItem.Headline.Value = newsitem.Headline.Value;
                pNewsItem.Headline.Key = newsitem.Headline.Key;
                pNewsItem.Headline.OptionListDefined = newsitem.Headline.OptionListDefined;
                pNewsItem.Headline.OptionListExclusive = newsitem.Headline.OptionListExclusive;
                pNewsItem.Headline.Mandatory = newsitem.Headline.Mandatory;
                pNewsItem.Headline.OptionListId = newsitem.Headline.OptionListId;
                pNewsItem.Headline.ResourceId = newsitem.Headline.ResourceId;
                // FieldLabel is copied back as the item holds it; label population was switched
                // off on the access object, not on this item.
                pNewsItem.Headline.FieldLabel = newsitem.Headline.FieldLabel;
                pNewsItem.Headline.FieldName = newsitem.Headline.FieldName;
                pNewsItem.Headline.Tag = newsitem.Headline.Tag;
                pNewsItem.UserContext.Modifiable = newsitem.UserContext.Modifiable;
                pNewsItem.UserContext.MustBeUserOrGroupKey = newsitem.UserContext.MustBeUserOrGroupKey;
                pNewsItem.UserContext.MustBeUserKey = newsitem.UserContext.MustBeUserKey;
                pNewsItem.UserContext.MaximumCharacters = newsitem.UserContext.MaximumCharacters;
                pNewsItem.UserContext.MinimumCharacters = newsitem.UserContext.MinimumCharacters;
                pNewsItem.UserContext.Value = newsitem.UserContext.Value;
                pNewsItem.UserContext.Key = newsitem.UserContext.Key;
                pNewsItem.UserContext.OptionListDefined = newsitem.UserContext.OptionListDefined;
                pNewsItem.UserContext.OptionListExclusive = newsitem.UserContext.OptionListExclusive;
                pNewsItem.UserContext.Mandatory = newsitem.UserContext.Mandatory;
                pNewsItem.UserContext.OptionListId = newsitem.UserContext.OptionListId;
                pNewsItem.UserContext.ResourceId = newsitem.UserContext.ResourceId;
                pNewsItem.UserContext.FieldLabel = newsitem.UserContext.FieldLabel;
                pNewsItem.UserContext.FieldName = newsitem.UserContext.FieldName;
                pNewsItem.UserContext.Tag = newsitem.UserContext.Tag;
                pNewsItem.LinkType.Modifiable = newsitem.LinkType.Modifiable;
                pNewsItem.LinkType.Value = newsitem.LinkType.Value;
                // The numeric fields LinkType and Importance carry MaximumValue and MinimumValue
                // instead of the character limits and user-key flags used by the string fields.
                pNewsItem.LinkType.MaximumValue = newsitem.LinkType.MaximumValue;
                pNewsItem.LinkType.MinimumValue = newsitem.LinkType.MinimumValue;
                pNewsItem.LinkType.Key = newsitem.LinkType.Key;
                pNewsItem.LinkType.OptionListDefined = newsitem.LinkType.OptionListDefined;
                pNewsItem.LinkType.OptionListExclusive = newsitem.LinkType.OptionListExclusive;
                pNewsItem.LinkType.Mandatory = newsitem.LinkType.Mandatory;
                pNewsItem.LinkType.OptionListId = newsitem.LinkType.OptionListId;
                pNewsItem.LinkType.ResourceId = newsitem.LinkType.ResourceId;
                pNewsItem.LinkType.FieldLabel = newsitem.LinkType.FieldLabel;
                pNewsItem.LinkType.FieldName = newsitem.LinkType.FieldName;
                pNewsItem.LinkType.Tag = newsitem.LinkType.Tag;
                pNewsItem.Importance.Modifiable = newsitem.Importance.Modifiable;
                pNewsItem.Importance.Value = newsitem.Importance.Value;
                pNewsItem.Importance.MaximumValue = newsitem.Importance.MaximumValue;
                pNewsItem.Importance.MinimumValue = newsitem.Importance.MinimumValue;
                pNewsItem.Importance.Key = newsitem.Importance.Key;
                pNewsItem.Importance.OptionListDefined = newsitem.Importance.OptionListDefined;
                pNewsItem.Importance.OptionListExclusive = newsitem.Importance.OptionListExclusive;
                pNewsItem.Importance.Mandatory = newsitem.Importance.Mandatory;
                pNewsItem.Importance.OptionListId = newsitem.Importance.OptionListId;
                pNewsItem.Importance.ResourceId = newsitem.Importance.ResourceId;
                pNewsItem.Importance.FieldLabel = newsitem.Importance.FieldLabel;
                pNewsItem.Importance.FieldName = newsitem.Importance.FieldName;
                pNewsItem.Importance.Tag = newsitem.Importance.Tag;
                pNewsItem.ReleaseDate.Modifiable = newsitem.ReleaseDate.Modifiable;
                // The release date adds NullPossible and returns its time part, date part and
                // combined value separately.
                pNewsItem.ReleaseDate.NullPossible = newsitem.ReleaseDate.NullPossible;
                pNewsItem.ReleaseDate.TimeValue = newsitem.ReleaseDate.TimeValue;
                pNewsItem.ReleaseDate.DateValue = newsitem.ReleaseDate.DateValue;
                pNewsItem.ReleaseDate.Value = newsitem.ReleaseDate.Value;
                // The three patterns come from static MxDateTime members, not from the inserted
                // item, so every caller receives the same format strings.
                pNewsItem.ReleaseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                pNewsItem.ReleaseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pNewsItem.ReleaseDate.Key = newsitem.ReleaseDate.Key;
                pNewsItem.ReleaseDate.OptionListDefined = newsitem.ReleaseDate.OptionListDefined;
                pNewsItem.ReleaseDate.OptionListExclusive = newsitem.ReleaseDate.OptionListExclusive;
                pNewsItem.ReleaseDate.Mandatory = newsitem.ReleaseDate.Mandatory;
                pNewsItem.ReleaseDate.OptionListId = newsitem.ReleaseDate.OptionListId;
                pNewsItem.ReleaseDate.ResourceId = newsitem.ReleaseDate.ResourceId;
                pNewsItem.ReleaseDate.FieldLabel = newsitem.ReleaseDate.FieldLabel;
                pNewsItem.ReleaseDate.FieldName = newsitem.ReleaseDate.FieldName;
                pNewsItem.ReleaseDate.Tag = newsitem.ReleaseDate.Tag;
                pNewsItem.KeyWords.Modifiable = newsitem.KeyWords.Modifiable;
                pNewsItem.KeyWords.MustBeUserOrGroupKey = newsitem.KeyWords.MustBeUserOrGroupKey;
                pNewsItem.KeyWords.MustBeUserKey = newsitem.KeyWords.MustBeUserKey;
                pNewsItem.KeyWords.MaximumCharacters = newsitem.KeyWords.MaximumCharacters;
                pNewsItem.KeyWords.MinimumCharacters = newsitem.KeyWords.MinimumCharacters;
                pNewsItem.KeyWords.Value = newsitem.KeyWords.Value;
                pNewsItem.KeyWords.Key = newsitem.KeyWords.Key;
                pNewsItem.KeyWords.OptionListDefined = newsitem.KeyWords.OptionListDefined;
                pNewsItem.KeyWords.OptionListExclusive = newsitem.KeyWords.OptionListExclusive;
                pNewsItem.KeyWords.Mandatory = newsitem.KeyWords.Mandatory;
                pNewsItem.KeyWords.OptionListId = newsitem.KeyWords.OptionListId;
                pNewsItem.KeyWords.ResourceId = newsitem.KeyWords.ResourceId;
                pNewsItem.KeyWords.FieldLabel = newsitem.KeyWords.FieldLabel;
                pNewsItem.KeyWords.FieldName = newsitem.KeyWords.FieldName;
                pNewsItem.KeyWords.Tag = newsitem.KeyWords.Tag;
                pNewsItem.Abstract.Modifiable = newsitem.Abstract.Modifiable;
                pNewsItem.Abstract.MustBeUserOrGroupKey = newsitem.Abstract.MustBeUserOrGroupKey;
                pNewsItem.Abstract.MustBeUserKey = newsitem.Abstract.MustBeUserKey;
                pNewsItem.Abstract.MaximumCharacters = newsitem.Abstract.MaximumCharacters;
                pNewsItem.Abstract.MinimumCharacters = newsitem.Abstract.MinimumCharacters;
                pNewsItem.Abstract.Value = newsitem.Abstract.Value;
                pNewsItem.Abstract.Key = newsitem.Abstract.Key;
                pNewsItem.Abstract.OptionListDefined = newsitem.Abstract.OptionListDefined;
                pNewsItem.Abstract.OptionListExclusive = newsitem.Abstract.OptionListExclusive;
                pNewsItem.Abstract.Mandatory = newsitem.Abstract.Mandatory;
                pNewsItem.Abstract.OptionListId = newsitem.Abstract.OptionListId;
                pNewsItem.Abstract.ResourceId = newsitem.Abstract.ResourceId;
                pNewsItem.Abstract.FieldLabel = newsitem.Abstract.FieldLabel;
                pNewsItem.Abstract.FieldName = newsitem.Abstract.FieldName;
                pNewsItem.Abstract.Tag = newsitem.Abstract.Tag;
                pNewsItem.StoryText.Modifiable = newsitem.StoryText.Modifiable;
                pNewsItem.StoryText.MustBeUserOrGroupKey = newsitem.StoryText.MustBeUserOrGroupKey;
                pNewsItem.StoryText.MustBeUserKey = newsitem.StoryText.MustBeUserKey;
                pNewsItem.StoryText.MaximumCharacters = newsitem.StoryText.MaximumCharacters;
                pNewsItem.StoryText.MinimumCharacters = newsitem.StoryText.MinimumCharacters;
                pNewsItem.StoryText.Value = newsitem.StoryText.Value;
                pNewsItem.StoryText.Key = newsitem.StoryText.Key;
                pNewsItem.StoryText.OptionListDefined = newsitem.StoryText.OptionListDefined;
                pNewsItem.StoryText.OptionListExclusive = newsitem.StoryText.OptionListExclusive;
                pNewsItem.StoryText.Mandatory = newsitem.StoryText.Mandatory;
                pNewsItem.StoryText.OptionListId = newsitem.StoryText.OptionListId;
                pNewsItem.StoryText.ResourceId = newsitem.StoryText.ResourceId;
                pNewsItem.StoryText.FieldLabel = newsitem.StoryText.FieldLabel;
                pNewsItem.StoryText.FieldName = newsitem.StoryText.FieldName;
                pNewsItem.StoryText.Tag = newsitem.StoryText.Tag;
                // OwnerAddressBook is returned as it stands after Insert, even if the caller left
                // it empty and the default was kept.
                pNewsItem.OwnerAddressBook = newsitem.OwnerAddressBook;
                // Key is read after Insert, so the caller gets back whatever key the item holds
                // after insertion.
                pNewsItem.Key = newsitem.Key;
            }
            catch (MxException e)
            {
                // The catch fills errMsg in the same way as the other methods; pNewsItem is not
                // reset here.
                retval = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = e.ErrorDetail;
                errMsg.Message = e.ErrorMessage;
            }
            return retval;
        }
        #endregion NewsItemAccess Methods

        #region CampaignAccess Methods
        /// <summary>
        /// Passes the culture string to the campaign access object for the given login. The method
        /// reports only success or an MxException.
        /// </summary>
        [WebMethod]
        public bool CampaignAccessSetObjectCulture(string sLoginString, string sCultureString,
            out ErrorMessage errMsg)
        {
            bool retval = true;
            errMsg = null;
            try
            {

                AddressBookMaster abMaster = GetAddressBookMaster();
                CampaignAccess access = abMaster.CreateCampaignAccess(sLoginString);
                access.PopulateFieldLabels = false;

                // The culture string is handed over unchanged; this method neither checks nor
                // parses it, so null or malformed input is left to SetObjectCulture.
                access.SetObjectCulture(sCultureString);
            }
            catch (MxException e)
            {
                // An MxException from creating the access object or from SetObjectCulture ends up
                // here, and the caller receives false with the error text.
                retval = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = e.ErrorDetail;
                errMsg.Message = e.ErrorMessage;
            }
            return retval;
        }
        #endregion CampaignAccess Methods

    }
}
