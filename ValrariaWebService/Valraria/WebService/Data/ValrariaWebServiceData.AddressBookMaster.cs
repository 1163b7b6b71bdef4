/*
 * Web methods that sign a caller in to the address book master and then serve group, fiscal-date
 * and currency queries from the data layer. Each method fetches an address book master through
 * GetAddressBookMaster. It either logs in directly or builds a user, right or article access
 * object from the caller's login string, and puts the result into its ref parameter. Every method
 * returns true on success with a null errMsg. A Valraria.Data.MxException is turned into an
 * ErrorMessage and a false return, and any other exception type propagates to the service runtime.
 */
namespace Valraria.WebService.Data
{
    using System.Web.Services;

    public partial class ValrariaWebServiceData : WebService
    {

        /// <summary>
        /// Passes the four credentials straight to the data layer's Login and hands its string back
        /// in ReturnValue. If Login throws, the assignment never runs, so ReturnValue keeps
        /// whatever the caller sent in.
        /// </summary>
        [WebMethod]
        public bool AddressBookMasterLogin (
         string sAddressBookKey,
         string sUserId,
         string sPassword,
         bool bAdminAuthentication,
         ref string ReturnValue, 
         out ErrorMessage errMsg)
        {
            // The flag starts true so only the catch block can turn a call into a failure; errMsg
            // is an out parameter and must be assigned on every path, so it is nulled first.
            bool b = true;
            errMsg = null;

            try
            {
                // Obtaining the master inside the try means an MxException raised while getting it
                // is reported through errMsg just like one from Login.
                Valraria.Data.AddressBookMaster oAddressBookMaster =  GetAddressBookMaster();
                ReturnValue = oAddressBookMaster.Login(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
            }
            catch (Valraria.Data.MxException mxException)
            {
                b = false;
                // Only the detail and message of the data-layer exception cross the service
                // boundary; the exception object itself is not returned.
                errMsg = new ErrorMessage();
                errMsg.Detail = mxException.ErrorDetail;
                errMsg.Message = mxException.ErrorMessage;
            }
            return b;
        }

        /// <summary>
        /// Web method that lists the groups of the user identified by sUserKey, using a login
        /// string obtained from AddressBookMasterLogin. Each Valraria.Data group is copied field
        /// by field into the service's own Group type.
        /// </summary>
        [WebMethod]
        public bool UserAccessReadGroupList(string sLoginString, string sUserKey, ref Group[] ReturnValue, out ErrorMessage errMsg)
        {
            // Same success flag and out-parameter pattern as the login method.
            bool b = true;
            errMsg = null;
            try
            {
                Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
                Valraria.Data.UserAccess userAccess = oAddressBookMaster.CreateUserAccess(sLoginString);
                // The flag is switched off before ReadGroupList is called, on the access object
                // created for this request.
                userAccess.PopulateFieldLabels = false;
                Valraria.Data.GroupList lst = userAccess.ReadGroupList(sUserKey);
                // The array is sized from the list's Count, so a user with no groups gets a
                // zero-length array rather than null. If an MxException is thrown during the copy,
                // ReturnValue already holds this new, partly filled array while the method returns
                // false.
                ReturnValue = new Group[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    ReturnValue[i] = new Group();
                    // For each of InternalGroupId, Name and Id, the same fifteen properties are
                    // copied one by one into the existing sub-object of the new Group. A property
                    // added to the data-layer field type is not carried over unless a line is
                    // added to all three blocks.
                    ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = lst[i].InternalGroupId.MustBeUserOrGroupKey;
                    ReturnValue[i].InternalGroupId.MustBeUserKey = lst[i].InternalGroupId.MustBeUserKey;
                    ReturnValue[i].InternalGroupId.MaximumCharacters = lst[i].InternalGroupId.MaximumCharacters;
                    ReturnValue[i].InternalGroupId.MinimumCharacters = lst[i].InternalGroupId.MinimumCharacters;
                    ReturnValue[i].InternalGroupId.Value = lst[i].InternalGroupId.Value;
                    ReturnValue[i].InternalGroupId.Key = lst[i].InternalGroupId.Key;
                    ReturnValue[i].InternalGroupId.OptionListDefined = lst[i].InternalGroupId.OptionListDefined;
                    ReturnValue[i].InternalGroupId.OptionListExclusive = lst[i].InternalGroupId.OptionListExclusive;
                    ReturnValue[i].InternalGroupId.Mandatory = lst[i].InternalGroupId.Mandatory;
                    ReturnValue[i].InternalGroupId.OptionListId = lst[i].InternalGroupId.OptionListId;
                    ReturnValue[i].InternalGroupId.ResourceId = lst[i].InternalGroupId.ResourceId;
                    ReturnValue[i].InternalGroupId.Modifiable = lst[i].InternalGroupId.Modifiable;
                    ReturnValue[i].InternalGroupId.FieldLabel = lst[i].InternalGroupId.FieldLabel;
                    ReturnValue[i].InternalGroupId.FieldName = lst[i].InternalGroupId.FieldName;
                    ReturnValue[i].InternalGroupId.Tag = lst[i].InternalGroupId.Tag;

                    ReturnValue[i].Name.MustBeUserOrGroupKey = lst[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = lst[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = lst[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = lst[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = lst[i].Name.Value;
                    ReturnValue[i].Name.Key = lst[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = lst[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = lst[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = lst[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = lst[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = lst[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = lst[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = lst[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = lst[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = lst[i].Name.Tag;

                    ReturnValue[i].Id.MustBeUserOrGroupKey = lst[i].Id.MustBeUserOrGroupKey;
                    ReturnValue[i].Id.MustBeUserKey = lst[i].Id.MustBeUserKey;
                    ReturnValue[i].Id.MaximumCharacters = lst[i].Id.MaximumCharacters;
                    ReturnValue[i].Id.MinimumCharacters = lst[i].Id.MinimumCharacters;
                    ReturnValue[i].Id.Value = lst[i].Id.Value;
                    ReturnValue[i].Id.Key = lst[i].Id.Key;
                    ReturnValue[i].Id.OptionListDefined = lst[i].Id.OptionListDefined;
                    ReturnValue[i].Id.OptionListExclusive = lst[i].Id.OptionListExclusive;
                    ReturnValue[i].Id.Mandatory = lst[i].Id.Mandatory;
                    ReturnValue[i].Id.OptionListId = lst[i].Id.OptionListId;
                    ReturnValue[i].Id.ResourceId = lst[i].Id.ResourceId;
                    ReturnValue[i].Id.Modifiable = lst[i].Id.Modifiable;
                    ReturnValue[i].Id.FieldLabel = lst[i].Id.FieldLabel;
                    ReturnValue[i].Id.FieldName = lst[i].Id.FieldName;
                    ReturnValue[i].Id.Tag = lst[i].Id.Tag;

                    // These two values are assigned directly rather than property by property.
                    ReturnValue[i].OwnerAddressBook = lst[i].OwnerAddressBook;
                    ReturnValue[i].Key = lst[i].Key;
                }

            }
            catch (Valraria.Data.MxException mxException)
            {
                b = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxException.ErrorDetail;
                errMsg.Message = mxException.ErrorMessage;
            }
            return b;
        }

        /// <summary>
        /// Creates a right access object from the login string and returns the data layer's
        /// fourth-quarter end date for the given fiscal year, as a string, in ReturnValue.
        /// </summary>
        [WebMethod]
        public bool RightAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
        {
            bool b = true;
            errMsg = null;
            try
            {
                Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
                Valraria.Data.RightAccess rightAccess = oAddressBookMaster.CreateRightAccess(sLoginString);
                // Same field-label setting as the group list, applied before the query.
                rightAccess.PopulateFieldLabels = false;
                ReturnValue = rightAccess.GetQ4EndDate(fiscalYear);
            }
            catch (Valraria.Data.MxException mxException)
            {
                b = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxException.ErrorDetail;
                errMsg.Message = mxException.ErrorMessage;
            }
            return b;
        }

        /// <summary>
        /// Creates an article access object from the login string and asks it for the
        /// corporate-currency value of dAmount in the currency named by sCurrencyKey.
        /// sEffectiveDateTime is passed through as a string without being parsed here.
        /// </summary>
        [WebMethod]
        public bool ArticleAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
        {
            bool b = true;
            errMsg = null;
            try
            {
                Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
                Valraria.Data.ArticleAccess articleAccess = oAddressBookMaster.CreateArticleAccess(sLoginString);
                articleAccess.PopulateFieldLabels = false;
                // The double from the data layer goes into ReturnValue unchanged. On an
                // MxException, ReturnValue keeps the caller's value and errMsg carries the reason.
                ReturnValue = articleAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
            }
            catch (Valraria.Data.MxException mxException)
            {
                b = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxException.ErrorDetail;
                errMsg.Message = mxException.ErrorMessage;
            }
            return b;
        }
    }
}
