/*
 * Exposes four SOAP web methods that share one pattern: get the AddressBookMaster, create an
 * access object bound to the caller's login string, switch off field label population, run one
 * operation and hand its result back through a ref parameter. Each method returns true on success.
 * If an MxException is thrown, it returns false and fills the ErrorMessage out parameter with that
 * exception's detail and message. GroupAccessInsert also moves chosen fields from the caller's
 * group into a Valraria.Data.Group, inserts that object, then copies every field's value and
 * metadata back into the caller's group.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region WebMethod Definitions

    /// <summary>
    /// ReturnValue is assigned only when the call succeeds; after an MxException the caller gets
    /// back the value it passed in.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessIsFullAccessGranted(
        string sLoginString,
        string sAbEntryKey,
        ref bool ReturnValue,
        out ErrorMessage errMsg)
    {
        // Starts as true and only the catch block clears it, so true means no MxException was
        // raised.
        bool blRetVal = true;
        // Must be assigned on every path because it is an out parameter; null tells the caller
        // there is no error.
        errMsg = null;

        try
        {
            AddressBookMaster m_mamAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess accAbEntryAccess = m_mamAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // Set on the access object before the operation runs, as in each method here.
            accAbEntryAccess.PopulateFieldLabels = false;
            ReturnValue = accAbEntryAccess.IsFullAccessGranted(sAbEntryKey);
        }
        catch (MxException f_exc)
        {
            // Only MxException is caught; any other exception leaves the method and reaches the
            // web service layer as a SOAP fault.
            blRetVal = false;

            errMsg = new ErrorMessage();
            // The caller receives only these two strings, copied from the exception.
            errMsg.Detail = f_exc.ErrorDetail;
            errMsg.Message = f_exc.ErrorMessage;
        }

        return blRetVal;
    }

    /// <summary>
    /// fiscalYear goes to GetQ3StartDate unchecked, and the date comes back as a string.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessGetQ3StartDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool blRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m_mamAddressBookMaster = GetAddressBookMaster();
            ArticleAccess accArticleAccess = m_mamAddressBookMaster.CreateArticleAccess(sLoginString);
            accArticleAccess.PopulateFieldLabels = false;
            ReturnValue = accArticleAccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException f_exc)
        {
            blRetVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = f_exc.ErrorDetail;
            errMsg.Message = f_exc.ErrorMessage;
        }

        return blRetVal;
    }

    /// <summary>
    /// Needs no input besides the login, and the end date comes back as a string.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetLastQuarterEndDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool blRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m_mamAddressBookMaster = GetAddressBookMaster();
            ColoringRuleAccess accColoringRuleAccess = m_mamAddressBookMaster.CreateColoringRuleAccess(sLoginString);
            accColoringRuleAccess.PopulateFieldLabels = false;
            ReturnValue = accColoringRuleAccess.GetLastQuarterEndDate();
        }
        catch (MxException f_exc)
        {
            blRetVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = f_exc.ErrorDetail;
            errMsg.Message = f_exc.ErrorMessage;
        }

        return blRetVal;
    }

    /// <summary>
    /// group is ref, so the caller receives the object as it stands after the insert, including any
    /// key the insert assigned.
    /// </summary>
    [WebMethod]
    public bool GroupAccessInsert(
        string sLoginString, ref Group group,
        out ErrorMessage errMsg)
    {
        bool blRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m_mamAddressBookMaster = GetAddressBookMaster();
            GroupAccess accGroupAccess = m_mamAddressBookMaster.CreateGroupAccess(sLoginString);
            accGroupAccess.PopulateFieldLabels = false;

            // A fresh business object is built rather than passing the caller's group, because the
            // service type and the Valraria.Data.Group type differ and only chosen fields are
            // carried across.
            Valraria.Data.Group _group = new Valraria.Data.Group();

            // Any default and values were found by the page needs to be sent to the business object
            if (_group.InternalGroupId.Modifiable)
            {
                // A null or empty value is not copied, so the business object keeps its own
                // default; the Tag is copied either way. For example, a Name of "" leaves
                // _group.Name at its default, but Name.Tag is still carried over. If the field is
                // not Modifiable, neither value nor tag is copied.
                if (!(group.InternalGroupId.Value == null || group.InternalGroupId.Value == ""))
                {
                    _group.InternalGroupId.Value = group.InternalGroupId.Value;
                }
                _group.InternalGroupId.Tag = group.InternalGroupId.Tag;
            }

            if (_group.Name.Modifiable)
            {
                if (!(group.Name.Value == null || group.Name.Value == ""))
                {
                    _group.Name.Value = group.Name.Value;
                }
                _group.Name.Tag = group.Name.Tag;
            }

            if (_group.Id.Modifiable)
            {
                if (!(group.Id.Value == null || group.Id.Value == ""))
                {
                    _group.Id.Value = group.Id.Value;
                }
                _group.Id.Tag = group.Id.Tag;
            }


            // OwnerAddressBook is a plain string with no Modifiable flag, so only the null or
            // empty check decides whether it is copied.
            if (!(group.OwnerAddressBook == null || group.OwnerAddressBook == ""))
            {
                _group.OwnerAddressBook = group.OwnerAddressBook;
            }

            // The copy-back below reads from _group after this call, so any key or defaults set by
            // Insert are returned to the caller. If Insert throws, that copy-back is skipped and
            // the caller's group is returned unchanged.
            accGroupAccess.Insert(_group);

            // Bring all unchanged values back to the page
            group.InternalGroupId.MustBeUserOrGroupKey = _group.InternalGroupId.MustBeUserOrGroupKey;
            group.InternalGroupId.MustBeUserKey = _group.InternalGroupId.MustBeUserKey;
            group.InternalGroupId.MaximumCharacters = _group.InternalGroupId.MaximumCharacters;
            group.InternalGroupId.MinimumCharacters = _group.InternalGroupId.MinimumCharacters;
            // Value is overwritten without checks, so a field sent empty comes back holding
            // whatever the business object's default was.
            group.InternalGroupId.Value = _group.InternalGroupId.Value;
            group.InternalGroupId.Key = _group.InternalGroupId.Key;
            group.InternalGroupId.OptionListDefined = _group.InternalGroupId.OptionListDefined;
            group.InternalGroupId.OptionListExclusive = _group.InternalGroupId.OptionListExclusive;
            group.InternalGroupId.Mandatory = _group.InternalGroupId.Mandatory;
            group.InternalGroupId.OptionListId = _group.InternalGroupId.OptionListId;
            group.InternalGroupId.ResourceId = _group.InternalGroupId.ResourceId;
            group.InternalGroupId.Modifiable = _group.InternalGroupId.Modifiable;
            group.InternalGroupId.FieldLabel = _group.InternalGroupId.FieldLabel;
            group.InternalGroupId.FieldName = _group.InternalGroupId.FieldName;
            group.InternalGroupId.Tag = _group.InternalGroupId.Tag;
            group.Name.MustBeUserOrGroupKey = _group.Name.MustBeUserOrGroupKey;
            group.Name.MustBeUserKey = _group.Name.MustBeUserKey;
            group.Name.MaximumCharacters = _group.Name.MaximumCharacters;
            group.Name.MinimumCharacters = _group.Name.MinimumCharacters;
            group.Name.Value = _group.Name.Value;
            group.Name.Key = _group.Name.Key;
            group.Name.OptionListDefined = _group.Name.OptionListDefined;
            group.Name.OptionListExclusive = _group.Name.OptionListExclusive;
            group.Name.Mandatory = _group.Name.Mandatory;
            group.Name.OptionListId = _group.Name.OptionListId;
            group.Name.ResourceId = _group.Name.ResourceId;
            group.Name.Modifiable = _group.Name.Modifiable;
            group.Name.FieldLabel = _group.Name.FieldLabel;
            group.Name.FieldName = _group.Name.FieldName;
            group.Name.Tag = _group.Name.Tag;
            group.Id.MustBeUserOrGroupKey = _group.Id.MustBeUserOrGroupKey;
            group.Id.MustBeUserKey = _group.Id.MustBeUserKey;
            group.Id.MaximumCharacters = _group.Id.MaximumCharacters;
            group.Id.MinimumCharacters = _group.Id.MinimumCharacters;
            group.Id.Value = _group.Id.Value;
            group.Id.Key = _group.Id.Key;
            group.Id.OptionListDefined = _group.Id.OptionListDefined;
            group.Id.OptionListExclusive = _group.Id.OptionListExclusive;
            group.Id.Mandatory = _group.Id.Mandatory;
            group.Id.OptionListId = _group.Id.OptionListId;
            group.Id.ResourceId = _group.Id.ResourceId;
            group.Id.Modifiable = _group.Id.Modifiable;
            group.Id.FieldLabel = _group.Id.FieldLabel;
            group.Id.FieldName = _group.Id.FieldName;
            group.Id.Tag = _group.Id.Tag;
            // Copied back even when the caller's value was skipped on the way in.
            group.OwnerAddressBook = _group.OwnerAddressBook;
            // The caller's incoming Key is never read; the returned key always comes from the
            // inserted object.
            group.Key = _group.Key;
        }
        catch (MxException f_exc)
        {
            blRetVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = f_exc.ErrorDetail;
            errMsg.Message = f_exc.ErrorMessage;
        }

        return blRetVal;
    }

    #endregion
}
