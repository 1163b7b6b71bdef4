/*
 * Exposes web methods that each forward one request to a data-layer access object and report the
 * outcome as a boolean plus an ErrorMessage out parameter. Every method follows the same path. It
 * fetches the AddressBookMaster and creates a typed access object from it with the caller's login
 * string. It clears PopulateFieldLabels, makes a single call on that object and, where the call
 * yields something, copies it into a ref parameter. The opportunity-completion-reason insert and
 * the UDF setup table item update also map a web-facing object into a Valraria.Data object before
 * the call and copy the full field state back afterwards. Only MxException is turned into a false
 * result; any other exception leaves the method unhandled.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Web Services

    
    /// <summary>
    /// Adds the entry named by sKey to the recent entry list through an AbEntryAccess bound to
    /// sLoginString. The result is true when no MxException was raised and false with errMsg filled
    /// otherwise; nothing else is returned.
    /// </summary>
    [WebMethod]
	
	public bool AbEntryAccessAddToRecentEntryList(string sLoginString, 
	                                              string sKey,
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    // Starts as true and only the MxException handler sets it to false. An exception of any
	    // other type leaves the method without reaching the return, so the caller sees that
	    // exception instead of false.
	    bool ReturnValue = true;
	    
	    // An out parameter must be assigned on every path. Setting it to null here means a
	    // successful call always hands back a null errMsg, which callers can check together with
	    // the bool.
	    errMsg = null;
	    
	    try
	
	    {
	        // Fetched inside the try block, so an MxException raised while obtaining the master is
	        // reported through errMsg like a failure of the operation itself.
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        // The login string is passed only at creation. Later calls on targetObject carry no
	        // login, so the access object is what ties the operation to the caller.
	        AbEntryAccess targetObject = sourceObject.CreateAbEntryAccess(sLoginString);
	        
	        // Cleared before the operation call so it is in force for that call. Every method in
	        // this class sets it the same way, so changing it in one method alone would make that
	        // method behave unlike its siblings.
	        targetObject.PopulateFieldLabels = false;
	        
	        // Success is signalled only by this call returning without an MxException; it gives
	        // back no value.
	        targetObject.AddToRecentEntryList(sKey);
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        ReturnValue = false;
	
	        // Copies ErrorDetail and ErrorMessage from the exception into a fresh ErrorMessage, so
	        // the failure reaches the client as data in the out parameter rather than as an
	        // exception.
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return ReturnValue;
	    
	}

    /// <summary>
    /// Removes the members of the team teamKey from the group groupKey, then converts the returned
    /// GroupMemberList into a GroupMember array written to the ref parameter ReturnValue. The bool
    /// result is held in iReturnValue because ReturnValue is the array.
    /// </summary>
    [WebMethod]
	
	public bool GroupAccessRemoveMembersInTeam(string sLoginString, 
	                                          string groupKey,
	                                          string teamKey,
	                                          ref GroupMember[] ReturnValue, 
	                                          out ErrorMessage
	                                              errMsg)
	                                              
	{
	    // Named iReturnValue because the name ReturnValue is taken by the ref parameter; every
	    // method here with a ref ReturnValue uses the same split.
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        // Sits inside the try block, as in every method here, so failures from the master
	        // lookup are reported through errMsg.
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        GroupAccess targetObject = sourceObject.CreateGroupAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // If this call throws, the array below is never built and ReturnValue keeps whatever
	        // the caller passed in, because it is a ref parameter.
	        GroupMemberList returnList = targetObject.RemoveMembersInTeam(groupKey, teamKey);
	                
	    
	        // Sized to the list count, so an empty list yields a zero-length array rather than
	        // null. For example, a list of 3 gives indexes 0 to 2, each filled by the loop below.
	        ReturnValue = new GroupMember[returnList.Count];
	    
	        for (int i=0; i<returnList.Count; i++)
	        {
	            // A new element is created per slot before its members are set; without it the
	            // slot would still be null and the next assignment would throw a
	            // NullReferenceException that the handler does not catch.
	            ReturnValue[i] = new GroupMember();
                // Only GroupId, UserName, User and Group are carried across from each list
                // element; anything else on the element does not reach the caller.
                ReturnValue[i].GroupId	 = returnList[i].GroupId;
                ReturnValue[i].UserName	 = returnList[i].UserName;
                ReturnValue[i].User	 = returnList[i].User;
                ReturnValue[i].Group	 = returnList[i].Group;
            
            }
	    }

	    catch (MxException updateFailed)
	
	    {
	        // Set to false only here; a partly built ReturnValue array may still reach the caller,
	        // so its contents are meaningful only when the result is true.
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

	
    /// <summary>
    /// Reads the description of the coloring rule identified by ColoringRuleKey through a
    /// ColoringRuleAccess bound to the login string, and returns it in the ref parameter
    /// ReturnValue.
    /// </summary>
    [WebMethod]
	
	public bool ColoringRuleAccessGetDescription(string sLoginString, 
	                                              string ColoringRuleKey,
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        ColoringRuleAccess targetObject = sourceObject.CreateColoringRuleAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // Assigned only after GetDescription returns, so a throwing call leaves the caller's
	        // incoming ReturnValue untouched. Callers should read it only when the method returns
	        // true.
	        ReturnValue = targetObject.GetDescription(ColoringRuleKey);
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        // Same failure mapping as the other methods: the two exception texts go into a new
	        // ErrorMessage and the bool result becomes false.
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

    /// <summary>
    /// Asks ActionPlanAccess for the third-quarter start date of fiscalYear and returns it as a
    /// string in ReturnValue. The string's format comes from the data layer, not from this method.
    /// </summary>
    [WebMethod]
	
	public bool ActionPlanAccessGetQ3StartDate(string sLoginString, 
	                                              int fiscalYear,
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        ActionPlanAccess targetObject = sourceObject.CreateActionPlanAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // fiscalYear is passed through unchecked; any range rule for it is left to
	        // GetQ3StartDate.
	        ReturnValue = targetObject.GetQ3StartDate(fiscalYear);
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

    /// <summary>
    /// Same shape as the Q3 method, but it goes through a RightAccess object and asks for the
    /// first-quarter start date of fiscalYear.
    /// </summary>
    [WebMethod]
	
	public bool RightAccessGetQ1StartDate(string sLoginString, 
	                                              int fiscalYear,
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        RightAccess targetObject = sourceObject.CreateRightAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // On an MxException this assignment never runs, so ReturnValue stays as the caller
	        // sent it.
	        ReturnValue = targetObject.GetQ1StartDate(fiscalYear);
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

    /// <summary>
    /// Inserts an opportunity completion reason built from pReason, then writes the data layer's
    /// view of that object back into pReason. Because pReason is passed by ref, the caller receives
    /// the updated Key and field metadata.
    /// </summary>
    [WebMethod]
	
	public bool OpportunityAccessInsertOpportunityCompletionReason(string sLoginString, 
	                                          ref OpportunityCompletionReason pReason, 
	                                          out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool ReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        OpportunityAccess targetObject = sourceObject.CreateOpportunityAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // A fresh data-layer object is built on each call, so any field the caller leaves
	        // null, or that is not Modifiable, keeps the value this constructor gives it.
	        Valraria.Data.OpportunityCompletionReason sourceReason = new Valraria.Data.OpportunityCompletionReason();
	        
	        // The key is reset only when it is non-null and non-empty. A Key of null or length 0
	        // skips ResetKey and leaves the new object's own key in place.
	        if ((pReason.Key != null) && (pReason.Key.Length > 0))
	        {
	            sourceReason.ResetKey(pReason.Key);
	        }
	        
	        // Modifiable is read from the new sourceReason, not from pReason, so a caller cannot
	        // make a field writable by sending Modifiable set to true.
	        if (sourceReason.Name.Modifiable)
        {
            // A null Name.Value is skipped so the default remains, while Tag is copied
            // unconditionally, even when it is null. pReason.Name itself is dereferenced without a
            // null test, and a NullReferenceException is not caught by the handler.
            if (pReason.Name.Value != null)
            {
                sourceReason.Name.Value = pReason.Name.Value;
            }
           
            sourceReason.Name.Tag = pReason.Name.Tag;
        }
        // StatusId.Value is copied with no null test, unlike Name.Value.
        if (sourceReason.StatusId.Modifiable)
        {
           sourceReason.StatusId.Value = pReason.StatusId.Value;
            sourceReason.StatusId.Tag = pReason.StatusId.Tag;
        }
        // OwnerAddressBook is not gated by Modifiable; it is copied whenever the caller supplies a
        // non-null value.
        if (pReason.OwnerAddressBook != null)
        {
            sourceReason.OwnerAddressBook = pReason.OwnerAddressBook;
        }
	        
	        
	        // Every statement before this one only reads pReason, so if the insert throws, the
	        // caller gets pReason back exactly as sent.
	        targetObject.InsertOpportunityCompletionReason(sourceReason);
	        
	        // The copy-back transfers each field's value, Key, Tag and metadata: character or
	        // value limits, option-list flags, Mandatory, Modifiable, FieldLabel and FieldName.
	        // The object-level OwnerAddressBook and Key are written last.
	        pReason.Name.MustBeUserOrGroupKey = sourceReason.Name.MustBeUserOrGroupKey	;
            pReason.Name.MustBeUserKey = sourceReason.Name.MustBeUserKey				;
            pReason.Name.MaximumCharacters = sourceReason.Name.MaximumCharacters		;
            pReason.Name.MinimumCharacters = sourceReason.Name.MinimumCharacters		;
            pReason.Name.Value = sourceReason.Name.Value								;
            pReason.Name.Key = sourceReason.Name.Key									;
            pReason.Name.OptionListDefined = sourceReason.Name.OptionListDefined		;
            pReason.Name.OptionListExclusive = sourceReason.Name.OptionListExclusive	;
            pReason.Name.Mandatory = sourceReason.Name.Mandatory						;
            pReason.Name.OptionListId = sourceReason.Name.OptionListId					;
            pReason.Name.ResourceId = sourceReason.Name.ResourceId						;
            pReason.Name.Modifiable = sourceReason.Name.Modifiable						;
            pReason.Name.FieldLabel = sourceReason.Name.FieldLabel						;
            pReason.Name.FieldName = sourceReason.Name.FieldName						;
            pReason.Name.Tag = sourceReason.Name.Tag									;
            // StatusId reports MaximumValue and MinimumValue instead of the character limits Name
            // uses, so its copy-back has no MustBe or character-count members.
            pReason.StatusId.Value = sourceReason.StatusId.Value							;
            pReason.StatusId.MaximumValue = sourceReason.StatusId.MaximumValue				;
            pReason.StatusId.MinimumValue = sourceReason.StatusId.MinimumValue				;
            pReason.StatusId.Key = sourceReason.StatusId.Key								;
            pReason.StatusId.OptionListDefined = sourceReason.StatusId.OptionListDefined	;
            pReason.StatusId.OptionListExclusive = sourceReason.StatusId.OptionListExclusive;
            pReason.StatusId.Mandatory = sourceReason.StatusId.Mandatory					;
            pReason.StatusId.OptionListId = sourceReason.StatusId.OptionListId				;
            pReason.StatusId.ResourceId = sourceReason.StatusId.ResourceId					;
            pReason.StatusId.Modifiable = sourceReason.StatusId.Modifiable					;
            pReason.StatusId.FieldLabel = sourceReason.StatusId.FieldLabel					;
            pReason.StatusId.FieldName = sourceReason.StatusId.FieldName					;
            pReason.StatusId.Tag = sourceReason.StatusId.Tag								;
	        pReason.OwnerAddressBook = sourceReason.OwnerAddressBook;
	        pReason.Key = sourceReason.Key;
	        
	                
	    }

	    catch (MxException updateFailed)
	
	    {
	        // Reached only for MxException; pReason has not been modified at this point if the
	        // insert itself failed.
	        ReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return ReturnValue;
	    
	}

    /// <summary>
    /// Updates one item of the UDF setup table identified by udfSetupKey. It maps item into a new
    /// Valraria.Data.UdfSetupTableItem using the same Modifiable-gated rules as the reason insert,
    /// calls the update, and copies every field of the result back into item.
    /// </summary>
    [WebMethod]
	
	public bool DetailFieldAccessUdfSetupTableItemUpdate(string sLoginString, 
	                                          string udfSetupKey, 
	                                          ref UdfSetupTableItem item, 
	                                          out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool ReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        DetailFieldAccess targetObject = sourceObject.CreateDetailFieldAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // As in the insert method, a new object is built; only fields that are Modifiable on
	        // it, and non-null where tested, take values from item.
	        Valraria.Data.UdfSetupTableItem sourceItem = new Valraria.Data.UdfSetupTableItem();
	        
	        // A null or zero-length item.Key leaves the new object's key unchanged, so the update
	        // then runs against whatever key that object starts with.
	        if ((item.Key != null) && (item.Key.Length > 0))
	        {
	            sourceItem.ResetKey(item.Key);
	        }
	        
	        if (sourceItem.Name.Modifiable)
        {
            if (item.Name.Value != null)
            {
                sourceItem.Name.Value = item.Name.Value;
            }
           
            sourceItem.Name.Tag = item.Name.Tag;
        }
        if (sourceItem.AlternateSortValue.Modifiable)
        {
            if (item.AlternateSortValue.Value != null)
            {
                sourceItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
            }
           
            sourceItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
        }
        // CreationDate carries three separate values, applied in this order: TimeValue, then
        // DateValue, then Value. Each is copied only when non-null, and Tag is copied regardless.
        if (sourceItem.CreationDate.Modifiable)
        {
            if (item.CreationDate.TimeValue != null)
            {
                sourceItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
            }
            if (item.CreationDate.DateValue != null)
            {
                sourceItem.CreationDate.DateValue = item.CreationDate.DateValue;
            }
            
            if (item.CreationDate.Value != null)
            {
                sourceItem.CreationDate.Value = item.CreationDate.Value;
            }
            
            sourceItem.CreationDate.Tag = item.CreationDate.Tag;
        }
        if (sourceItem.Creator.Modifiable)
        {
            if (item.Creator.Value != null)
            {
                sourceItem.Creator.Value = item.Creator.Value;
            }
           
            sourceItem.Creator.Tag = item.Creator.Tag;
        }
        if (sourceItem.RequestedBy.Modifiable)
        {
            if (item.RequestedBy.Value != null)
            {
                sourceItem.RequestedBy.Value = item.RequestedBy.Value;
            }
           
            sourceItem.RequestedBy.Tag = item.RequestedBy.Tag;
        }
        // IsSystemField, IsInactive and Default are copied without a null test, unlike the text
        // fields.
        if (sourceItem.IsSystemField.Modifiable)
        {
           sourceItem.IsSystemField.Value = item.IsSystemField.Value;
            sourceItem.IsSystemField.Tag = item.IsSystemField.Tag;
        }
        if (sourceItem.IsInactive.Modifiable)
        {
           sourceItem.IsInactive.Value = item.IsInactive.Value;
            sourceItem.IsInactive.Tag = item.IsInactive.Tag;
        }
        if (sourceItem.Owner.Modifiable)
        {
            if (item.Owner.Value != null)
            {
                sourceItem.Owner.Value = item.Owner.Value;
            }
           
            sourceItem.Owner.Tag = item.Owner.Tag;
        }
        if (sourceItem.ReadAccess.Modifiable)
        {
            if (item.ReadAccess.Value != null)
            {
                sourceItem.ReadAccess.Value = item.ReadAccess.Value;
            }
           
            sourceItem.ReadAccess.Tag = item.ReadAccess.Tag;
        }
        if (sourceItem.Default.Modifiable)
        {
           sourceItem.Default.Value = item.Default.Value;
            sourceItem.Default.Tag = item.Default.Tag;
        }
        // OwnerAddressBook bypasses the Modifiable test, as in the reason insert, and is skipped
        // only when null.
        if (item.OwnerAddressBook != null)
        {
            sourceItem.OwnerAddressBook = item.OwnerAddressBook;
        }
	        
	        
	        // sourceItem is passed by ref, so the copy-back below reads whatever object the update
	        // leaves in that variable, not necessarily the one built above.
	        targetObject.UdfSetupTableItemUpdate(udfSetupKey, ref sourceItem);
	        
	        // Before the update, item was only read, so a failure at the update leaves it as sent.
	        // Past this point it is overwritten field by field.
	        item.Name.Modifiable = sourceItem.Name.Modifiable						;
            item.Name.MustBeUserOrGroupKey = sourceItem.Name.MustBeUserOrGroupKey	;
            item.Name.MustBeUserKey = sourceItem.Name.MustBeUserKey				;
            item.Name.MaximumCharacters = sourceItem.Name.MaximumCharacters		;
            item.Name.MinimumCharacters = sourceItem.Name.MinimumCharacters		;
            item.Name.Value = sourceItem.Name.Value								;
            item.Name.Key = sourceItem.Name.Key									;
            item.Name.OptionListDefined = sourceItem.Name.OptionListDefined		;
            item.Name.OptionListExclusive = sourceItem.Name.OptionListExclusive	;
            item.Name.Mandatory = sourceItem.Name.Mandatory						;
            item.Name.OptionListId = sourceItem.Name.OptionListId					;
            item.Name.ResourceId = sourceItem.Name.ResourceId						;
            item.Name.FieldLabel = sourceItem.Name.FieldLabel						;
            item.Name.FieldName = sourceItem.Name.FieldName						;
            item.Name.Tag = sourceItem.Name.Tag									;
            item.AlternateSortValue.Modifiable = sourceItem.AlternateSortValue.Modifiable						;
            item.AlternateSortValue.MustBeUserOrGroupKey = sourceItem.AlternateSortValue.MustBeUserOrGroupKey	;
            item.AlternateSortValue.MustBeUserKey = sourceItem.AlternateSortValue.MustBeUserKey				;
            item.AlternateSortValue.MaximumCharacters = sourceItem.AlternateSortValue.MaximumCharacters		;
            item.AlternateSortValue.MinimumCharacters = sourceItem.AlternateSortValue.MinimumCharacters		;
            item.AlternateSortValue.Value = sourceItem.AlternateSortValue.Value								;
            item.AlternateSortValue.Key = sourceItem.AlternateSortValue.Key									;
            item.AlternateSortValue.OptionListDefined = sourceItem.AlternateSortValue.OptionListDefined		;
            item.AlternateSortValue.OptionListExclusive = sourceItem.AlternateSortValue.OptionListExclusive	;
            item.AlternateSortValue.Mandatory = sourceItem.AlternateSortValue.Mandatory						;
            item.AlternateSortValue.OptionListId = sourceItem.AlternateSortValue.OptionListId					;
            item.AlternateSortValue.ResourceId = sourceItem.AlternateSortValue.ResourceId						;
            item.AlternateSortValue.FieldLabel = sourceItem.AlternateSortValue.FieldLabel						;
            item.AlternateSortValue.FieldName = sourceItem.AlternateSortValue.FieldName						;
            item.AlternateSortValue.Tag = sourceItem.AlternateSortValue.Tag									;
            // Only CreationDate returns NullPossible and the three pattern strings, besides its
            // TimeValue, DateValue and Value.
            item.CreationDate.Modifiable = sourceItem.CreationDate.Modifiable						;
            item.CreationDate.NullPossible = sourceItem.CreationDate.NullPossible				;
            item.CreationDate.TimeValue = sourceItem.CreationDate.TimeValue						;
            item.CreationDate.DateValue = sourceItem.CreationDate.DateValue						;
            item.CreationDate.Value = sourceItem.CreationDate.Value								;
            // The three pattern strings come from static members of Valraria.Data.MxDateTime
            // rather than from sourceItem, so every item returns the same patterns whatever the
            // stored date holds.
            item.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern			;
            item.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern			;
            item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern	;
            item.CreationDate.Key = sourceItem.CreationDate.Key									;
            item.CreationDate.OptionListDefined = sourceItem.CreationDate.OptionListDefined		;
            item.CreationDate.OptionListExclusive = sourceItem.CreationDate.OptionListExclusive	;
            item.CreationDate.Mandatory = sourceItem.CreationDate.Mandatory						;
            item.CreationDate.OptionListId = sourceItem.CreationDate.OptionListId					;
            item.CreationDate.ResourceId = sourceItem.CreationDate.ResourceId						;
            item.CreationDate.FieldLabel = sourceItem.CreationDate.FieldLabel						;
            item.CreationDate.FieldName = sourceItem.CreationDate.FieldName						;
            item.CreationDate.Tag = sourceItem.CreationDate.Tag									;
            item.Creator.Modifiable = sourceItem.Creator.Modifiable						;
            item.Creator.MustBeUserOrGroupKey = sourceItem.Creator.MustBeUserOrGroupKey	;
            item.Creator.MustBeUserKey = sourceItem.Creator.MustBeUserKey				;
            item.Creator.MaximumCharacters = sourceItem.Creator.MaximumCharacters		;
            item.Creator.MinimumCharacters = sourceItem.Creator.MinimumCharacters		;
            item.Creator.Value = sourceItem.Creator.Value								;
            item.Creator.Key = sourceItem.Creator.Key									;
            item.Creator.OptionListDefined = sourceItem.Creator.OptionListDefined		;
            item.Creator.OptionListExclusive = sourceItem.Creator.OptionListExclusive	;
            item.Creator.Mandatory = sourceItem.Creator.Mandatory						;
            item.Creator.OptionListId = sourceItem.Creator.OptionListId					;
            item.Creator.ResourceId = sourceItem.Creator.ResourceId						;
            item.Creator.FieldLabel = sourceItem.Creator.FieldLabel						;
            item.Creator.FieldName = sourceItem.Creator.FieldName						;
            item.Creator.Tag = sourceItem.Creator.Tag									;
            item.RequestedBy.Modifiable = sourceItem.RequestedBy.Modifiable						;
            item.RequestedBy.MustBeUserOrGroupKey = sourceItem.RequestedBy.MustBeUserOrGroupKey	;
            item.RequestedBy.MustBeUserKey = sourceItem.RequestedBy.MustBeUserKey				;
            item.RequestedBy.MaximumCharacters = sourceItem.RequestedBy.MaximumCharacters		;
            item.RequestedBy.MinimumCharacters = sourceItem.RequestedBy.MinimumCharacters		;
            item.RequestedBy.Value = sourceItem.RequestedBy.Value								;
            item.RequestedBy.Key = sourceItem.RequestedBy.Key									;
            item.RequestedBy.OptionListDefined = sourceItem.RequestedBy.OptionListDefined		;
            item.RequestedBy.OptionListExclusive = sourceItem.RequestedBy.OptionListExclusive	;
            item.RequestedBy.Mandatory = sourceItem.RequestedBy.Mandatory						;
            item.RequestedBy.OptionListId = sourceItem.RequestedBy.OptionListId					;
            item.RequestedBy.ResourceId = sourceItem.RequestedBy.ResourceId						;
            item.RequestedBy.FieldLabel = sourceItem.RequestedBy.FieldLabel						;
            item.RequestedBy.FieldName = sourceItem.RequestedBy.FieldName						;
            item.RequestedBy.Tag = sourceItem.RequestedBy.Tag									;
            // IsSystemField and IsInactive carry no character limits or MustBe flags, so their
            // copy-back is shorter than that of the text fields.
            item.IsSystemField.Modifiable = sourceItem.IsSystemField.Modifiable						;
            item.IsSystemField.Value = sourceItem.IsSystemField.Value								;
            item.IsSystemField.Key = sourceItem.IsSystemField.Key									;
            item.IsSystemField.OptionListDefined = sourceItem.IsSystemField.OptionListDefined		;
            item.IsSystemField.OptionListExclusive = sourceItem.IsSystemField.OptionListExclusive	;
            item.IsSystemField.Mandatory = sourceItem.IsSystemField.Mandatory						;
            item.IsSystemField.OptionListId = sourceItem.IsSystemField.OptionListId					;
            item.IsSystemField.ResourceId = sourceItem.IsSystemField.ResourceId						;
            item.IsSystemField.FieldLabel = sourceItem.IsSystemField.FieldLabel						;
            item.IsSystemField.FieldName = sourceItem.IsSystemField.FieldName						;
            item.IsSystemField.Tag = sourceItem.IsSystemField.Tag									;
            item.IsInactive.Modifiable = sourceItem.IsInactive.Modifiable						;
            item.IsInactive.Value = sourceItem.IsInactive.Value								;
            item.IsInactive.Key = sourceItem.IsInactive.Key									;
            item.IsInactive.OptionListDefined = sourceItem.IsInactive.OptionListDefined		;
            item.IsInactive.OptionListExclusive = sourceItem.IsInactive.OptionListExclusive	;
            item.IsInactive.Mandatory = sourceItem.IsInactive.Mandatory						;
            item.IsInactive.OptionListId = sourceItem.IsInactive.OptionListId					;
            item.IsInactive.ResourceId = sourceItem.IsInactive.ResourceId						;
            item.IsInactive.FieldLabel = sourceItem.IsInactive.FieldLabel						;
            item.IsInactive.FieldName = sourceItem.IsInactive.FieldName						;
            item.IsInactive.Tag = sourceItem.IsInactive.Tag									;
            item.Owner.Modifiable = sourceItem.Owner.Modifiable						;
            item.Owner.MustBeUserOrGroupKey = sourceItem.Owner.MustBeUserOrGroupKey	;
            item.Owner.MustBeUserKey = sourceItem.Owner.MustBeUserKey				;
            item.Owner.MaximumCharacters = sourceItem.Owner.MaximumCharacters		;
            item.Owner.MinimumCharacters = sourceItem.Owner.MinimumCharacters		;
            item.Owner.Value = sourceItem.Owner.Value								;
            item.Owner.Key = sourceItem.Owner.Key									;
            item.Owner.OptionListDefined = sourceItem.Owner.OptionListDefined		;
            item.Owner.OptionListExclusive = sourceItem.Owner.OptionListExclusive	;
            item.Owner.Mandatory = sourceItem.Owner.Mandatory						;
            item.Owner.OptionListId = sourceItem.Owner.OptionListId					;
            item.Owner.ResourceId = sourceItem.Owner.ResourceId						;
            item.Owner.FieldLabel = sourceItem.Owner.FieldLabel						;
            item.Owner.FieldName = sourceItem.Owner.FieldName						;
            item.Owner.Tag = sourceItem.Owner.Tag									;
            item.ReadAccess.Modifiable = sourceItem.ReadAccess.Modifiable						;
            item.ReadAccess.MustBeUserOrGroupKey = sourceItem.ReadAccess.MustBeUserOrGroupKey	;
            item.ReadAccess.MustBeUserKey = sourceItem.ReadAccess.MustBeUserKey				;
            item.ReadAccess.MaximumCharacters = sourceItem.ReadAccess.MaximumCharacters		;
            item.ReadAccess.MinimumCharacters = sourceItem.ReadAccess.MinimumCharacters		;
            item.ReadAccess.Value = sourceItem.ReadAccess.Value								;
            item.ReadAccess.Key = sourceItem.ReadAccess.Key									;
            item.ReadAccess.OptionListDefined = sourceItem.ReadAccess.OptionListDefined		;
            item.ReadAccess.OptionListExclusive = sourceItem.ReadAccess.OptionListExclusive	;
            item.ReadAccess.Mandatory = sourceItem.ReadAccess.Mandatory						;
            item.ReadAccess.OptionListId = sourceItem.ReadAccess.OptionListId					;
            item.ReadAccess.ResourceId = sourceItem.ReadAccess.ResourceId						;
            item.ReadAccess.FieldLabel = sourceItem.ReadAccess.FieldLabel						;
            item.ReadAccess.FieldName = sourceItem.ReadAccess.FieldName						;
            item.ReadAccess.Tag = sourceItem.ReadAccess.Tag									;
            // Default reports MaximumValue and MinimumValue like StatusId, rather than character
            // limits.
            item.Default.Modifiable = sourceItem.Default.Modifiable						;
            item.Default.Value = sourceItem.Default.Value								;
            item.Default.MaximumValue = sourceItem.Default.MaximumValue				;
            item.Default.MinimumValue = sourceItem.Default.MinimumValue				;
            item.Default.Key = sourceItem.Default.Key									;
            item.Default.OptionListDefined = sourceItem.Default.OptionListDefined		;
            item.Default.OptionListExclusive = sourceItem.Default.OptionListExclusive	;
            item.Default.Mandatory = sourceItem.Default.Mandatory						;
            item.Default.OptionListId = sourceItem.Default.OptionListId					;
            item.Default.ResourceId = sourceItem.Default.ResourceId						;
            item.Default.FieldLabel = sourceItem.Default.FieldLabel						;
            item.Default.FieldName = sourceItem.Default.FieldName						;
            item.Default.Tag = sourceItem.Default.Tag									;
	        // The object-level owner and key are written last, after all per-field state.
	        item.OwnerAddressBook = sourceItem.OwnerAddressBook;
	        item.Key = sourceItem.Key;
	        
	                
	    }

	    catch (MxException updateFailed)
	
	    {
	        ReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return ReturnValue;
	    
	}

	
			
	    /// <summary>
	    /// Inserts a resource named resourceName through a ResourceAccess bound to the login
	    /// string. No key or object comes back, so the caller learns only whether the insert raised
	    /// an MxException.
	    /// </summary>
	    [WebMethod]
	
	public bool ResourceAccessInsertResource(string sLoginString, 
	                                              string resourceName,
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool ReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        ResourceAccess targetObject = sourceObject.CreateResourceAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // resourceName is passed through unchecked; validation of null or empty names is left
	        // to InsertResource.
	        targetObject.InsertResource(resourceName);
	         
	        
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        ReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return ReturnValue;
	    
	}

	
			
	    /// <summary>
	    /// Unlike its siblings, this one asks for an end date: the second-quarter end of
	    /// fiscalYear, obtained through an EmailAccess object and returned as a string in
	    /// ReturnValue.
	    /// </summary>
	    [WebMethod]
	
	public bool EmailAccessGetQ2EndDate(string sLoginString, int fiscalYear, 
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        EmailAccess targetObject = sourceObject.CreateEmailAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // Left unassigned on failure, so ReturnValue keeps the caller's value when the result
	        // is false.
	        ReturnValue = targetObject.GetQ2EndDate(fiscalYear);
	         
	        
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

	
			
	    /// <summary>
	    /// Returns the fourth-quarter start date of fiscalYear from a QuotaAccess object, following
	    /// the same flow as the other quarter methods.
	    /// </summary>
	    [WebMethod]
	
	public bool QuotaAccessGetQ4StartDate(string sLoginString, int fiscalYear, 
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        QuotaAccess targetObject = sourceObject.CreateQuotaAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // As with the other quarter lookups, the string comes straight from the data layer
	        // with no parsing or formatting here.
	        ReturnValue = targetObject.GetQ4StartDate(fiscalYear);
	         
	        
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}

	
    /// <summary>
    /// Takes no input beyond the login string and returns the default startup view search catalog
    /// key from an AbEntryAccess in ReturnValue, so the result depends only on which login the
    /// access object is bound to.
    /// </summary>
    [WebMethod]
	
	public bool AbEntryAccessReadDefaultStartupViewSearchCatalogKey(string sLoginString, 
	                                              ref string
	                                              ReturnValue, 
	                                              out ErrorMessage
	                                              errMsg)
	                                              
	{
	    bool iReturnValue = true;
	    
	    errMsg = null;
	    
	    try
	
	    {
	        AddressBookMaster sourceObject = GetAddressBookMaster ();
	
	        AbEntryAccess targetObject = sourceObject.CreateAbEntryAccess(sLoginString);
	        
	        targetObject.PopulateFieldLabels = false;
	        
	        // The only data call in this method; on an MxException ReturnValue is not assigned,
	        // and iReturnValue is set to false below.
	        ReturnValue = targetObject.ReadDefaultStartupViewSearchCatalogKey();
	                
	    }
	
	    catch (MxException updateFailed)
	
	    {
	        iReturnValue = false;
	
	        errMsg = new ErrorMessage();
			
			errMsg.Detail = updateFailed.ErrorDetail;
			errMsg.Message = updateFailed.ErrorMessage;
	    }

	    return iReturnValue;
	    
	}


	#endregion
}
