/*
 * Exposes address-book operations as SOAP web methods, each a thin wrapper with the same shape. A
 * method asks GetAddressBookMaster for the master object, has it create an access object bound to
 * the caller's login string, turns PopulateFieldLabels off, makes one call, and hands any result
 * back through a ref parameter. The bool return reports success. An MxException becomes an
 * ErrorMessage out parameter holding its detail and message, while any other exception type is not
 * caught here. NoteAccessReadDefaultAbEntryNote also copies a Valraria.Data.DefaultNote into the
 * service's own DefaultNote type, field by field.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /// <summary>
        /// Fetches the last quarter start date from ConfigSettingAccess and returns it as a string.
        /// It takes no input besides the login string, and the string's format is whatever the
        /// access layer produces, since it is passed through unchanged.
        /// </summary>
        [WebMethod]
        public bool ConfigSettingAccessGetLastQuarterStartDate(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            // Starts true and is set false only in the MxException handler, so a true result means
            // the try block ran to its end.
            bool success = true;
		    // An out parameter must be assigned on every path, so it is set here first. Callers
		    // therefore receive null for errMsg whenever the method returns true.
		    errMsg = null;
            try
            {

            	// Within these methods, the only object not created fresh on each call is the one
            	// GetAddressBookMaster returns.
            	AddressBookMaster addbook = GetAddressBookMaster();
			    // An MxException thrown while creating the access object ends up in the same
			    // handler as one thrown by the query. A caller cannot tell the two apart from the
			    // bool alone; only errMsg distinguishes them.
			    ConfigSettingAccess configsettingaccess = addbook.CreateConfigSettingAccess(sLoginString);
            	// The flag is set after creation and before the query, so the query runs with it
            	// off.
            	configsettingaccess.PopulateFieldLabels = false;
			    // ReturnValue is assigned only if the call returns normally. If the call throws,
			    // the ref argument keeps the value the caller sent.
			    ReturnValue = configsettingaccess.GetLastQuarterStartDate();
			    
			}
			catch(MxException err)
			{
				// The failure path sets success to false and builds an ErrorMessage. It leaves
				// ReturnValue untouched.
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			// The same success/errMsg pattern ends every method in this class.
			return success;
         }
        /// <summary>
        /// Reads the default note for an address-book entry identified by sUserKey. It then
        /// rebuilds the result as the service's DefaultNote so the caller receives a copy with the
        /// same field metadata.
        /// </summary>
        [WebMethod]
        public bool NoteAccessReadDefaultAbEntryNote(string sLoginString,string sUserKey,ref DefaultNote ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    NoteAccess noteaccess = addbook.CreateNoteAccess(sLoginString);
            	noteaccess.PopulateFieldLabels = false;
			    // sUserKey is passed on unchanged, with no null or empty check in this method.
			    Valraria.Data.DefaultNote ret = noteaccess.ReadDefaultAbEntryNote(sUserKey);
			    // Replaces whatever the caller sent in the ref argument with a fresh service-side
			    // DefaultNote. This type is distinct from Valraria.Data.DefaultNote, so the data
			    // is copied member by member below rather than assigned. If ReadDefaultAbEntryNote
			    // returns null, the copy throws a NullReferenceException, which the MxException
			    // handler does not catch.
			    ReturnValue = new DefaultNote();
				// RecordId has the numeric-field shape: Value with MaximumValue and MinimumValue,
				// then the shared metadata from Key to Tag. Writing through ReturnValue.RecordId
				// requires the DefaultNote constructor to have created that member already;
				// otherwise this line throws.
				ReturnValue.RecordId.Value = ret.RecordId.Value;
				ReturnValue.RecordId.MaximumValue = ret.RecordId.MaximumValue;
				ReturnValue.RecordId.MinimumValue = ret.RecordId.MinimumValue;
				ReturnValue.RecordId.Key = ret.RecordId.Key;
				ReturnValue.RecordId.OptionListDefined = ret.RecordId.OptionListDefined;
				ReturnValue.RecordId.OptionListExclusive = ret.RecordId.OptionListExclusive;
				ReturnValue.RecordId.Mandatory = ret.RecordId.Mandatory;
				ReturnValue.RecordId.OptionListId = ret.RecordId.OptionListId;
				ReturnValue.RecordId.ResourceId = ret.RecordId.ResourceId;
				ReturnValue.RecordId.Modifiable = ret.RecordId.Modifiable;
				// FieldLabel is copied as whatever ret carries, even though PopulateFieldLabels
				// was turned off on the access object above.
				ReturnValue.RecordId.FieldLabel = ret.RecordId.FieldLabel;
				ReturnValue.RecordId.FieldName = ret.RecordId.FieldName;
				ReturnValue.RecordId.Tag = ret.RecordId.Tag;
				// Owner has the text-field shape: MustBeUserOrGroupKey, MustBeUserKey, and the
				// MaximumCharacters/MinimumCharacters bounds ahead of Value. ReadAccess, TypeName,
				// Creator, Category, Text and RichText repeat this exact sequence.
				ReturnValue.Owner.MustBeUserOrGroupKey = ret.Owner.MustBeUserOrGroupKey;
				ReturnValue.Owner.MustBeUserKey = ret.Owner.MustBeUserKey;
				ReturnValue.Owner.MaximumCharacters = ret.Owner.MaximumCharacters;
				ReturnValue.Owner.MinimumCharacters = ret.Owner.MinimumCharacters;
				ReturnValue.Owner.Value = ret.Owner.Value;
				ReturnValue.Owner.Key = ret.Owner.Key;
				ReturnValue.Owner.OptionListDefined = ret.Owner.OptionListDefined;
				ReturnValue.Owner.OptionListExclusive = ret.Owner.OptionListExclusive;
				ReturnValue.Owner.Mandatory = ret.Owner.Mandatory;
				ReturnValue.Owner.OptionListId = ret.Owner.OptionListId;
				ReturnValue.Owner.ResourceId = ret.Owner.ResourceId;
				ReturnValue.Owner.Modifiable = ret.Owner.Modifiable;
				ReturnValue.Owner.FieldLabel = ret.Owner.FieldLabel;
				ReturnValue.Owner.FieldName = ret.Owner.FieldName;
				ReturnValue.Owner.Tag = ret.Owner.Tag;
				// ReadAccess copies the same members as Owner, in the same order.
				ReturnValue.ReadAccess.MustBeUserOrGroupKey = ret.ReadAccess.MustBeUserOrGroupKey;
				ReturnValue.ReadAccess.MustBeUserKey = ret.ReadAccess.MustBeUserKey;
				ReturnValue.ReadAccess.MaximumCharacters = ret.ReadAccess.MaximumCharacters;
				ReturnValue.ReadAccess.MinimumCharacters = ret.ReadAccess.MinimumCharacters;
				ReturnValue.ReadAccess.Value = ret.ReadAccess.Value;
				ReturnValue.ReadAccess.Key = ret.ReadAccess.Key;
				ReturnValue.ReadAccess.OptionListDefined = ret.ReadAccess.OptionListDefined;
				ReturnValue.ReadAccess.OptionListExclusive = ret.ReadAccess.OptionListExclusive;
				ReturnValue.ReadAccess.Mandatory = ret.ReadAccess.Mandatory;
				ReturnValue.ReadAccess.OptionListId = ret.ReadAccess.OptionListId;
				ReturnValue.ReadAccess.ResourceId = ret.ReadAccess.ResourceId;
				ReturnValue.ReadAccess.Modifiable = ret.ReadAccess.Modifiable;
				ReturnValue.ReadAccess.FieldLabel = ret.ReadAccess.FieldLabel;
				ReturnValue.ReadAccess.FieldName = ret.ReadAccess.FieldName;
				ReturnValue.ReadAccess.Tag = ret.ReadAccess.Tag;
				// Type uses the numeric-field shape, like RecordId, so it carries value bounds
				// rather than character bounds.
				ReturnValue.Type.Value = ret.Type.Value;
				ReturnValue.Type.MaximumValue = ret.Type.MaximumValue;
				ReturnValue.Type.MinimumValue = ret.Type.MinimumValue;
				ReturnValue.Type.Key = ret.Type.Key;
				ReturnValue.Type.OptionListDefined = ret.Type.OptionListDefined;
				ReturnValue.Type.OptionListExclusive = ret.Type.OptionListExclusive;
				ReturnValue.Type.Mandatory = ret.Type.Mandatory;
				ReturnValue.Type.OptionListId = ret.Type.OptionListId;
				ReturnValue.Type.ResourceId = ret.Type.ResourceId;
				ReturnValue.Type.Modifiable = ret.Type.Modifiable;
				ReturnValue.Type.FieldLabel = ret.Type.FieldLabel;
				ReturnValue.Type.FieldName = ret.Type.FieldName;
				ReturnValue.Type.Tag = ret.Type.Tag;
				// TypeName follows the text-field shape again, separate from the numeric Type
				// field above it.
				ReturnValue.TypeName.MustBeUserOrGroupKey = ret.TypeName.MustBeUserOrGroupKey;
				ReturnValue.TypeName.MustBeUserKey = ret.TypeName.MustBeUserKey;
				ReturnValue.TypeName.MaximumCharacters = ret.TypeName.MaximumCharacters;
				ReturnValue.TypeName.MinimumCharacters = ret.TypeName.MinimumCharacters;
				ReturnValue.TypeName.Value = ret.TypeName.Value;
				ReturnValue.TypeName.Key = ret.TypeName.Key;
				ReturnValue.TypeName.OptionListDefined = ret.TypeName.OptionListDefined;
				ReturnValue.TypeName.OptionListExclusive = ret.TypeName.OptionListExclusive;
				ReturnValue.TypeName.Mandatory = ret.TypeName.Mandatory;
				ReturnValue.TypeName.OptionListId = ret.TypeName.OptionListId;
				ReturnValue.TypeName.ResourceId = ret.TypeName.ResourceId;
				ReturnValue.TypeName.Modifiable = ret.TypeName.Modifiable;
				ReturnValue.TypeName.FieldLabel = ret.TypeName.FieldLabel;
				ReturnValue.TypeName.FieldName = ret.TypeName.FieldName;
				ReturnValue.TypeName.Tag = ret.TypeName.Tag;
				// DateTime has a shape of its own: NullPossible plus separate TimeValue, DateValue
				// and combined Value, all taken from ret.
				ReturnValue.DateTime.NullPossible = ret.DateTime.NullPossible;
				ReturnValue.DateTime.TimeValue = ret.DateTime.TimeValue;
				ReturnValue.DateTime.DateValue = ret.DateTime.DateValue;
				ReturnValue.DateTime.Value = ret.DateTime.Value;
				// The three patterns are read from static members of Valraria.Data.MxDateTime,
				// not from ret.DateTime, so every note carries the same pattern strings regardless
				// of the record.
				ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				// After the patterns, DateTime gets the same shared metadata as every other field.
				ReturnValue.DateTime.Key = ret.DateTime.Key;
				ReturnValue.DateTime.OptionListDefined = ret.DateTime.OptionListDefined;
				ReturnValue.DateTime.OptionListExclusive = ret.DateTime.OptionListExclusive;
				ReturnValue.DateTime.Mandatory = ret.DateTime.Mandatory;
				ReturnValue.DateTime.OptionListId = ret.DateTime.OptionListId;
				ReturnValue.DateTime.ResourceId = ret.DateTime.ResourceId;
				ReturnValue.DateTime.Modifiable = ret.DateTime.Modifiable;
				ReturnValue.DateTime.FieldLabel = ret.DateTime.FieldLabel;
				ReturnValue.DateTime.FieldName = ret.DateTime.FieldName;
				ReturnValue.DateTime.Tag = ret.DateTime.Tag;
				// Creator, Category, Text and RichText follow, each copied with the full
				// text-field sequence.
				ReturnValue.Creator.MustBeUserOrGroupKey = ret.Creator.MustBeUserOrGroupKey;
				ReturnValue.Creator.MustBeUserKey = ret.Creator.MustBeUserKey;
				ReturnValue.Creator.MaximumCharacters = ret.Creator.MaximumCharacters;
				ReturnValue.Creator.MinimumCharacters = ret.Creator.MinimumCharacters;
				ReturnValue.Creator.Value = ret.Creator.Value;
				ReturnValue.Creator.Key = ret.Creator.Key;
				ReturnValue.Creator.OptionListDefined = ret.Creator.OptionListDefined;
				ReturnValue.Creator.OptionListExclusive = ret.Creator.OptionListExclusive;
				ReturnValue.Creator.Mandatory = ret.Creator.Mandatory;
				ReturnValue.Creator.OptionListId = ret.Creator.OptionListId;
				ReturnValue.Creator.ResourceId = ret.Creator.ResourceId;
				ReturnValue.Creator.Modifiable = ret.Creator.Modifiable;
				ReturnValue.Creator.FieldLabel = ret.Creator.FieldLabel;
				ReturnValue.Creator.FieldName = ret.Creator.FieldName;
				ReturnValue.Creator.Tag = ret.Creator.Tag;
				ReturnValue.Category.MustBeUserOrGroupKey = ret.Category.MustBeUserOrGroupKey;
				ReturnValue.Category.MustBeUserKey = ret.Category.MustBeUserKey;
				ReturnValue.Category.MaximumCharacters = ret.Category.MaximumCharacters;
				ReturnValue.Category.MinimumCharacters = ret.Category.MinimumCharacters;
				ReturnValue.Category.Value = ret.Category.Value;
				ReturnValue.Category.Key = ret.Category.Key;
				ReturnValue.Category.OptionListDefined = ret.Category.OptionListDefined;
				ReturnValue.Category.OptionListExclusive = ret.Category.OptionListExclusive;
				ReturnValue.Category.Mandatory = ret.Category.Mandatory;
				ReturnValue.Category.OptionListId = ret.Category.OptionListId;
				ReturnValue.Category.ResourceId = ret.Category.ResourceId;
				ReturnValue.Category.Modifiable = ret.Category.Modifiable;
				ReturnValue.Category.FieldLabel = ret.Category.FieldLabel;
				ReturnValue.Category.FieldName = ret.Category.FieldName;
				ReturnValue.Category.Tag = ret.Category.Tag;
				ReturnValue.Text.MustBeUserOrGroupKey = ret.Text.MustBeUserOrGroupKey;
				ReturnValue.Text.MustBeUserKey = ret.Text.MustBeUserKey;
				ReturnValue.Text.MaximumCharacters = ret.Text.MaximumCharacters;
				ReturnValue.Text.MinimumCharacters = ret.Text.MinimumCharacters;
				ReturnValue.Text.Value = ret.Text.Value;
				ReturnValue.Text.Key = ret.Text.Key;
				ReturnValue.Text.OptionListDefined = ret.Text.OptionListDefined;
				ReturnValue.Text.OptionListExclusive = ret.Text.OptionListExclusive;
				ReturnValue.Text.Mandatory = ret.Text.Mandatory;
				ReturnValue.Text.OptionListId = ret.Text.OptionListId;
				ReturnValue.Text.ResourceId = ret.Text.ResourceId;
				ReturnValue.Text.Modifiable = ret.Text.Modifiable;
				ReturnValue.Text.FieldLabel = ret.Text.FieldLabel;
				ReturnValue.Text.FieldName = ret.Text.FieldName;
				ReturnValue.Text.Tag = ret.Text.Tag;
				// RichText is copied as a separate field from Text, with its own bounds and
				// metadata.
				ReturnValue.RichText.MustBeUserOrGroupKey = ret.RichText.MustBeUserOrGroupKey;
				ReturnValue.RichText.MustBeUserKey = ret.RichText.MustBeUserKey;
				ReturnValue.RichText.MaximumCharacters = ret.RichText.MaximumCharacters;
				ReturnValue.RichText.MinimumCharacters = ret.RichText.MinimumCharacters;
				ReturnValue.RichText.Value = ret.RichText.Value;
				ReturnValue.RichText.Key = ret.RichText.Key;
				ReturnValue.RichText.OptionListDefined = ret.RichText.OptionListDefined;
				ReturnValue.RichText.OptionListExclusive = ret.RichText.OptionListExclusive;
				ReturnValue.RichText.Mandatory = ret.RichText.Mandatory;
				ReturnValue.RichText.OptionListId = ret.RichText.OptionListId;
				ReturnValue.RichText.ResourceId = ret.RichText.ResourceId;
				ReturnValue.RichText.Modifiable = ret.RichText.Modifiable;
				ReturnValue.RichText.FieldLabel = ret.RichText.FieldLabel;
				ReturnValue.RichText.FieldName = ret.RichText.FieldName;
				ReturnValue.RichText.Tag = ret.RichText.Tag;
				// Important has neither value bounds nor character bounds; only Value and the
				// shared metadata are copied.
				ReturnValue.Important.Value = ret.Important.Value;
				ReturnValue.Important.Key = ret.Important.Key;
				ReturnValue.Important.OptionListDefined = ret.Important.OptionListDefined;
				ReturnValue.Important.OptionListExclusive = ret.Important.OptionListExclusive;
				ReturnValue.Important.Mandatory = ret.Important.Mandatory;
				ReturnValue.Important.OptionListId = ret.Important.OptionListId;
				ReturnValue.Important.ResourceId = ret.Important.ResourceId;
				ReturnValue.Important.Modifiable = ret.Important.Modifiable;
				ReturnValue.Important.FieldLabel = ret.Important.FieldLabel;
				ReturnValue.Important.FieldName = ret.Important.FieldName;
				ReturnValue.Important.Tag = ret.Important.Tag;
				// The three top-level members come last. Nothing here copies by reflection, so any
				// member added to either DefaultNote type reaches the caller only if a line for it
				// is added to this list.
				ReturnValue.bTextOnly = ret.bTextOnly;
				ReturnValue.OwnerAddressBook = ret.OwnerAddressBook;
				ReturnValue.Key = ret.Key;
			}
			catch(MxException err)
			{
				// If an MxException arises after the new DefaultNote was assigned, ReturnValue is
				// left holding that partly filled note rather than the caller's original value.
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Converts an amount in the currency identified by sCurrencyKey to the corporate currency
        /// as of sEffectiveDateTime. The converted amount is returned as a double.
        /// </summary>
        [WebMethod]
        public bool GroupAccessCalculateCorporateCurrencyEquivalent(string sLoginString,string sCurrencyKey,double dAmount,string sEffectiveDateTime,ref double ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    GroupAccess groupaccess = addbook.CreateGroupAccess(sLoginString);
            	groupaccess.PopulateFieldLabels = false;
			    // All three inputs are forwarded unchanged, and the date stays a string, so this
			    // method does no parsing. For example, if the caller sends ReturnValue 0 and the
			    // call throws MxException, the method returns false, errMsg is set, and
			    // ReturnValue is still 0.
			    ReturnValue = groupaccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Returns the first-quarter end date for a fiscal year, as a string produced by
        /// ArticleAccess.
        /// </summary>
        [WebMethod]
        public bool ArticleAccessGetQ1EndDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    ArticleAccess articleaccess = addbook.CreateArticleAccess(sLoginString);
            	articleaccess.PopulateFieldLabels = false;
			    // fiscalYear reaches GetQ1EndDate with no range check in this method.
			    ReturnValue = articleaccess.GetQ1EndDate(fiscalYear);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Sets a culture string on a ConfigSettingAccess object. There is no ReturnValue, so only
        /// the bool and errMsg reach the caller.
        /// </summary>
        [WebMethod]
        public bool ConfigSettingAccessSetObjectCulture(string sLoginString,string sCultureString,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    ConfigSettingAccess configsettingaccess = addbook.CreateConfigSettingAccess(sLoginString);
            	configsettingaccess.PopulateFieldLabels = false;
			    // The object receiving the culture is local to this call and is not kept after the
			    // method returns.
			    configsettingaccess.SetObjectCulture(sCultureString);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Returns the first-quarter start date for a fiscal year through NewsItemAccess,
        /// forwarding fiscalYear unchanged.
        /// </summary>
        [WebMethod]
        public bool NewsItemAccessGetQ1StartDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    NewsItemAccess newsitemaccess = addbook.CreateNewsItemAccess(sLoginString);
            	newsitemaccess.PopulateFieldLabels = false;
			    // Any MxException here leaves the caller's ReturnValue string as it was sent.
			    ReturnValue = newsitemaccess.GetQ1StartDate(fiscalYear);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Same operation as ConfigSettingAccessGetLastQuarterStartDate, but served by a
        /// CustomAccess object created from the same login string.
        /// </summary>
        [WebMethod]
        public bool CustomAccessGetLastQuarterStartDate(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    CustomAccess customaccess = addbook.CreateCustomAccess(sLoginString);
            	customaccess.PopulateFieldLabels = false;
			    // The result string is passed through without any change or validation.
			    ReturnValue = customaccess.GetLastQuarterStartDate();
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Returns the first-quarter start date for a fiscal year through TerritoryAccess,
        /// mirroring NewsItemAccessGetQ1StartDate.
        /// </summary>
        [WebMethod]
        public bool TerritoryAccessGetQ1StartDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    TerritoryAccess territoryaccess = addbook.CreateTerritoryAccess(sLoginString);
            	territoryaccess.PopulateFieldLabels = false;
			    // fiscalYear is forwarded as received, with no range check here.
			    ReturnValue = territoryaccess.GetQ1StartDate(fiscalYear);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Sets the description of the message body identified by messageBodyKey. There is no
        /// result beyond success or errMsg.
        /// </summary>
        [WebMethod]
        public bool CampaignAccessSetMessageBodyDescription(string sLoginString,string messageBodyKey,string sDescription,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    CampaignAccess campaignaccess = addbook.CreateCampaignAccess(sLoginString);
            	campaignaccess.PopulateFieldLabels = false;
			    // Both strings are forwarded unchanged; this method does not check them for null
			    // or empty values.
			    campaignaccess.SetMessageBodyDescription(messageBodyKey,sDescription);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }
        /// <summary>
        /// Returns the second-quarter start date for a fiscal year through QuotaAccess.
        /// </summary>
        [WebMethod]
        public bool QuotaAccessGetQ2StartDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg) 
        {
            bool success = true;
		    errMsg = null;
            try
            {

            	AddressBookMaster addbook = GetAddressBookMaster();
			    QuotaAccess quotaaccess = addbook.CreateQuotaAccess(sLoginString);
            	quotaaccess.PopulateFieldLabels = false;
			    // As in the other date methods, a failure leaves ReturnValue holding whatever the
			    // caller passed in.
			    ReturnValue = quotaaccess.GetQ2StartDate(fiscalYear);
			    
			}
			catch(MxException err)
			{
				success = false;
                errMsg = new ErrorMessage();
				errMsg.Detail = err.ErrorDetail;
				errMsg.Message = err.ErrorMessage;
			}
			return success;
         }

      }
