/*
 * Exposes five SOAP web methods on the partial ValrariaWebServiceData service. Each one gets the
 * address book master, creates a data-access object bound to the caller's login string, turns off
 * field-label population on it, and forwards one call. The four lookup methods write their single
 * result into a ref ReturnValue. The coloring-rule method does more: it copies the client's rule
 * and data rows into fresh Valraria.Data objects and saves them in one call. It then copies every
 * field's value and metadata from the saved objects back into the ref parameters. All five share
 * one error contract: true with errMsg null, or, when an MxException is thrown, false with errMsg
 * carrying the exception's message and detail.
 */
using System.Web;
using System.Web.Services;
using System.Data;
using Valraria.Data;
using MxaColoringRuleAccess = Valraria.Data.ColoringRuleAccess;
using MxaColoringRule = Valraria.Data.ColoringRule;
using MxaColoringRuleData = Valraria.Data.ColoringRuleData;
using MxaColoringRuleDataList = Valraria.Data.ColoringRuleDataList;
using MxaCurrencyAccess = Valraria.Data.CurrencyAccess;
using MxaNewsItemAccess = Valraria.Data.NewsItemAccess;
using MxaTaskAccess = Valraria.Data.TaskAccess;
using MxaCSCaseAccess = Valraria.Data.CSCaseAccess;

/// <summary>
/// This is the root WebService file for the ValrariaWebServiceData
/// It defines all the communication methods between the client and the server
/// All communication is supported  by SOAP XML
/// </summary>
public partial class ValrariaWebServiceData : WebService {

    //--------------------------------------------------------------------------------
    // Methods for ColoringRuleAccess
    //--------------------------------------------------------------------------------

    /// <param name="sLoginString">  
    ///    Login as returned by the Login() method
    /// </param>
    /// <param name="errMsg"> 
    ///   This return parameter will be null if the called method succeeds.
    ///   If the method fails this return parameter will contain the reason 
    ///   the called method failed.
    /// </param>
    /// <returns> 
    ///   bool 
    /// </returns>
    [WebMethod]
    public bool ColoringRuleAccessSaveColoringRuleDataList (string sLoginString, ref ColoringRule Rule, ref ColoringRuleData[] RuleDataList, out ErrorMessage errMsg)
    {
	// retVal is cleared only in the MxException handler, so the method reports success whenever
	// the save and both copy-back passes finish; the ref Rule and RuleDataList then carry the
	// saved state back to the SOAP client.
	bool retVal = true;
        // errMsg is an out parameter and must be assigned on every path, so it is set before
        // anything can throw; the catch block replaces it with a filled ErrorMessage.
        errMsg = null;

        try {
            // The master acts as the factory for every access class used in this file, and the
            // access object it returns is bound to sLoginString, so every later call on it runs
            // under that login.
            AddressBookMaster theMaster = GetAddressBookMaster();
            MxaColoringRuleAccess myColoringRuleAccess = theMaster.CreateColoringRuleAccess( sLoginString );
            // Label population is switched off before any data object is built; FieldLabel is
            // still copied back to the client below, so it carries whatever the saved objects hold
            // under this setting.
            myColoringRuleAccess.PopulateFieldLabels = false;
            // The rule is rebuilt from a fresh Valraria.Data object rather than taken from the
            // SOAP type, so only the fields copied below reach the save.
            MxaColoringRule hRule = new MxaColoringRule();

            // Only a non-empty key is passed to ResetKey; a null or zero-length key leaves the key
            // a new MxaColoringRule starts with. The null test comes first, so Length is never
            // read on a null key.
            if ( (Rule.Key != null) && (Rule.Key.Length > 0) ) {
                hRule.ResetKey ( Rule.Key);
	    }

            // A field is taken from the client only if the fresh object marks it Modifiable; for a
            // non-modifiable field both the client's Value and Tag are dropped, and the new
            // object's own value is what gets saved and returned. A null Value is skipped so the
            // new object's value stays, while Tag is copied even when null.
            if (hRule.Name.Modifiable) {
                if (Rule.Name.Value != null) {
                    hRule.Name.Value = Rule.Name.Value;
                }
                hRule.Name.Tag = Rule.Name.Tag;
            }

            if (hRule.Creator.Modifiable) {
                if (Rule.Creator.Value != null) {
                    hRule.Creator.Value = Rule.Creator.Value;
                }
                hRule.Creator.Tag = Rule.Creator.Tag;
            }

            // ObjectType's Value is copied without a null test, unlike the string fields, so
            // whenever the field is modifiable the client's value replaces the new object's own.
            if (hRule.ObjectType.Modifiable) {
                    hRule.ObjectType.Value = Rule.ObjectType.Value;
                hRule.ObjectType.Tag = Rule.ObjectType.Tag;
            }

            if (hRule.Owner.Modifiable) {
                if (Rule.Owner.Value != null) {
                    hRule.Owner.Value = Rule.Owner.Value;
                }
                hRule.Owner.Tag = Rule.Owner.Tag;
            }

            if (hRule.ReadAccess.Modifiable) {
                if (Rule.ReadAccess.Value != null) {
                    hRule.ReadAccess.Value = Rule.ReadAccess.Value;
                }
                hRule.ReadAccess.Tag = Rule.ReadAccess.Tag;
            }

            // IsPrivate follows the ObjectType pattern: Value is assigned unconditionally once the
            // field is modifiable.
            if (hRule.IsPrivate.Modifiable) {
                    hRule.IsPrivate.Value = Rule.IsPrivate.Value;
                hRule.IsPrivate.Tag = Rule.IsPrivate.Tag;
            }

            // Date fields carry three parts, copied one by one in the order TimeValue, DateValue,
            // Value, each only when non-null; a client that sends only DateValue leaves TimeValue
            // and Value unassigned by this block.
            if (hRule.CreationDate.Modifiable) {
                if (Rule.CreationDate.TimeValue != null) {
                    hRule.CreationDate.TimeValue = Rule.CreationDate.TimeValue;
                }
                if (Rule.CreationDate.DateValue != null) {
                    hRule.CreationDate.DateValue = Rule.CreationDate.DateValue;
                }
                if (Rule.CreationDate.Value != null) {
                    hRule.CreationDate.Value = Rule.CreationDate.Value;
                }
                hRule.CreationDate.Tag = Rule.CreationDate.Tag;
            }

            if (hRule.ModifiedBy.Modifiable) {
                if (Rule.ModifiedBy.Value != null) {
                    hRule.ModifiedBy.Value = Rule.ModifiedBy.Value;
                }
                hRule.ModifiedBy.Tag = Rule.ModifiedBy.Tag;
            }

            // LastModifyDate goes through the same three null-guarded copies as CreationDate, in
            // the same order.
            if (hRule.LastModifyDate.Modifiable) {
                if (Rule.LastModifyDate.TimeValue != null) {
                    hRule.LastModifyDate.TimeValue = Rule.LastModifyDate.TimeValue;
                }
                if (Rule.LastModifyDate.DateValue != null) {
                    hRule.LastModifyDate.DateValue = Rule.LastModifyDate.DateValue;
                }
                if (Rule.LastModifyDate.Value != null) {
                    hRule.LastModifyDate.Value = Rule.LastModifyDate.Value;
                }
                hRule.LastModifyDate.Tag = Rule.LastModifyDate.Tag;
            }

            // OwnerAddressBook is not gated by Modifiable; any non-null value from the client is
            // copied, and a null leaves the fresh object's own value.
            if (Rule.OwnerAddressBook != null ) {
                hRule.OwnerAddressBook = Rule.OwnerAddressBook;
	    }

            // Data rows are rebuilt like the rule: one new MxaColoringRuleData per element of
            // RuleDataList, in array order, so position i in hRuleDataList corresponds to position
            // i in the caller's array in the copy-back loop.
            MxaColoringRuleDataList hRuleDataList = new MxaColoringRuleDataList();
            int hIndex;

            // If RuleDataList is null, the foreach throws a NullReferenceException, which is not
            // an MxException and so is not turned into errMsg; an empty array gives an empty list,
            // and the save is called with it.
            foreach (ColoringRuleData myRuleData in RuleDataList)
            {
                hIndex = 0;
                // Add returns the index of the entry it just appended, and every following step
                // reaches that entry through this index.
                hIndex = hRuleDataList.Add(new MxaColoringRuleData());

                // The key rule matches the one for the rule object: only a non-null, non-empty row
                // key reaches ResetKey.
                if ( (myRuleData.Key != null) && (myRuleData.Key.Length > 0) ) {
                    hRuleDataList[hIndex].ResetKey ( myRuleData.Key);
                }

                // TextColor, BackColor and Priority copy Value without a null check and Tag
                // unconditionally, but only when the new row marks the field Modifiable; otherwise
                // the client's values for that field are ignored.
                if (hRuleDataList[hIndex].TextColor.Modifiable) {
                        hRuleDataList[hIndex].TextColor.Value = myRuleData.TextColor.Value;
                    hRuleDataList[hIndex].TextColor.Tag = myRuleData.TextColor.Tag;
                }

                if (hRuleDataList[hIndex].BackColor.Modifiable) {
                        hRuleDataList[hIndex].BackColor.Value = myRuleData.BackColor.Value;
                    hRuleDataList[hIndex].BackColor.Tag = myRuleData.BackColor.Tag;
                }

                if (hRuleDataList[hIndex].Priority.Modifiable) {
                        hRuleDataList[hIndex].Priority.Value = myRuleData.Priority.Value;
                    hRuleDataList[hIndex].Priority.Tag = myRuleData.Priority.Tag;
                }

                // A row's OwnerAddressBook is copied only when non-null and without any Modifiable
                // check, matching how the rule's own OwnerAddressBook is handled.
                if (myRuleData.OwnerAddressBook != null ) {
                    hRuleDataList[hIndex].OwnerAddressBook = myRuleData.OwnerAddressBook;
		}
            }

            // Rule and rows are saved in one call. If it throws an MxException, control jumps to
            // the catch and none of the copy-back below runs, so the caller's ref parameters come
            // back as they were sent.
            myColoringRuleAccess.SaveColoringRuleDataList( hRule, hRuleDataList);

            // update the out-of-scope result variables
            Rule.Name.MustBeUserOrGroupKey = hRule.Name.MustBeUserOrGroupKey;
            Rule.Name.MustBeUserKey = hRule.Name.MustBeUserKey;
            Rule.Name.MaximumCharacters = hRule.Name.MaximumCharacters;
            Rule.Name.MinimumCharacters = hRule.Name.MinimumCharacters;
            // On the way back, Value is copied with no null check, so a null held by the saved
            // object replaces whatever the client sent, unlike the null-guarded copy on the way
            // in.
            Rule.Name.Value = hRule.Name.Value;
            Rule.Name.Key = hRule.Name.Key;
            // Option-list settings, Mandatory, Modifiable and the character limits are returned
            // alongside the value, so the client receives the field rules of the saved object, not
            // only its data.
            Rule.Name.OptionListDefined = hRule.Name.OptionListDefined;
            Rule.Name.OptionListExclusive = hRule.Name.OptionListExclusive;
            Rule.Name.Mandatory = hRule.Name.Mandatory;
            Rule.Name.OptionListId = hRule.Name.OptionListId;
            Rule.Name.ResourceId = hRule.Name.ResourceId;
            Rule.Name.Modifiable = hRule.Name.Modifiable;
            Rule.Name.FieldLabel = hRule.Name.FieldLabel;
            Rule.Name.FieldName = hRule.Name.FieldName;
            Rule.Name.Tag = hRule.Name.Tag;
            // Creator, Owner, ReadAccess and ModifiedBy repeat the Name block property for
            // property; a change to the set of copied properties has to be made in each block to
            // keep the returned fields consistent.
            Rule.Creator.MustBeUserOrGroupKey = hRule.Creator.MustBeUserOrGroupKey;
            Rule.Creator.MustBeUserKey = hRule.Creator.MustBeUserKey;
            Rule.Creator.MaximumCharacters = hRule.Creator.MaximumCharacters;
            Rule.Creator.MinimumCharacters = hRule.Creator.MinimumCharacters;
            Rule.Creator.Value = hRule.Creator.Value;
            Rule.Creator.Key = hRule.Creator.Key;
            Rule.Creator.OptionListDefined = hRule.Creator.OptionListDefined;
            Rule.Creator.OptionListExclusive = hRule.Creator.OptionListExclusive;
            Rule.Creator.Mandatory = hRule.Creator.Mandatory;
            Rule.Creator.OptionListId = hRule.Creator.OptionListId;
            Rule.Creator.ResourceId = hRule.Creator.ResourceId;
            Rule.Creator.Modifiable = hRule.Creator.Modifiable;
            Rule.Creator.FieldLabel = hRule.Creator.FieldLabel;
            Rule.Creator.FieldName = hRule.Creator.FieldName;
            Rule.Creator.Tag = hRule.Creator.Tag;
            // ObjectType exposes MaximumValue and MinimumValue instead of the character limits and
            // user-key flags of the string fields, so its block copies a different set of
            // properties.
            Rule.ObjectType.Modifiable = hRule.ObjectType.Modifiable;
            Rule.ObjectType.Value = hRule.ObjectType.Value;
            Rule.ObjectType.MaximumValue = hRule.ObjectType.MaximumValue;
            Rule.ObjectType.MinimumValue = hRule.ObjectType.MinimumValue;
            Rule.ObjectType.Key = hRule.ObjectType.Key;
            Rule.ObjectType.OptionListDefined = hRule.ObjectType.OptionListDefined;
            Rule.ObjectType.OptionListExclusive = hRule.ObjectType.OptionListExclusive;
            Rule.ObjectType.Mandatory = hRule.ObjectType.Mandatory;
            Rule.ObjectType.OptionListId = hRule.ObjectType.OptionListId;
            Rule.ObjectType.ResourceId = hRule.ObjectType.ResourceId;
            Rule.ObjectType.FieldLabel = hRule.ObjectType.FieldLabel;
            Rule.ObjectType.FieldName = hRule.ObjectType.FieldName;
            Rule.ObjectType.Tag = hRule.ObjectType.Tag;
            Rule.Owner.MustBeUserOrGroupKey = hRule.Owner.MustBeUserOrGroupKey;
            Rule.Owner.MustBeUserKey = hRule.Owner.MustBeUserKey;
            Rule.Owner.MaximumCharacters = hRule.Owner.MaximumCharacters;
            Rule.Owner.MinimumCharacters = hRule.Owner.MinimumCharacters;
            Rule.Owner.Value = hRule.Owner.Value;
            Rule.Owner.Key = hRule.Owner.Key;
            Rule.Owner.OptionListDefined = hRule.Owner.OptionListDefined;
            Rule.Owner.OptionListExclusive = hRule.Owner.OptionListExclusive;
            Rule.Owner.Mandatory = hRule.Owner.Mandatory;
            Rule.Owner.OptionListId = hRule.Owner.OptionListId;
            Rule.Owner.ResourceId = hRule.Owner.ResourceId;
            Rule.Owner.Modifiable = hRule.Owner.Modifiable;
            Rule.Owner.FieldLabel = hRule.Owner.FieldLabel;
            Rule.Owner.FieldName = hRule.Owner.FieldName;
            Rule.Owner.Tag = hRule.Owner.Tag;
            Rule.ReadAccess.MustBeUserOrGroupKey = hRule.ReadAccess.MustBeUserOrGroupKey;
            Rule.ReadAccess.MustBeUserKey = hRule.ReadAccess.MustBeUserKey;
            Rule.ReadAccess.MaximumCharacters = hRule.ReadAccess.MaximumCharacters;
            Rule.ReadAccess.MinimumCharacters = hRule.ReadAccess.MinimumCharacters;
            Rule.ReadAccess.Value = hRule.ReadAccess.Value;
            Rule.ReadAccess.Key = hRule.ReadAccess.Key;
            Rule.ReadAccess.OptionListDefined = hRule.ReadAccess.OptionListDefined;
            Rule.ReadAccess.OptionListExclusive = hRule.ReadAccess.OptionListExclusive;
            Rule.ReadAccess.Mandatory = hRule.ReadAccess.Mandatory;
            Rule.ReadAccess.OptionListId = hRule.ReadAccess.OptionListId;
            Rule.ReadAccess.ResourceId = hRule.ReadAccess.ResourceId;
            Rule.ReadAccess.Modifiable = hRule.ReadAccess.Modifiable;
            Rule.ReadAccess.FieldLabel = hRule.ReadAccess.FieldLabel;
            Rule.ReadAccess.FieldName = hRule.ReadAccess.FieldName;
            Rule.ReadAccess.Tag = hRule.ReadAccess.Tag;
            // IsPrivate has neither value range nor character limits, so only its value, key,
            // option-list settings, flags, labels and tag are returned.
            Rule.IsPrivate.Modifiable = hRule.IsPrivate.Modifiable;
            Rule.IsPrivate.Value = hRule.IsPrivate.Value;
            Rule.IsPrivate.Key = hRule.IsPrivate.Key;
            Rule.IsPrivate.OptionListDefined = hRule.IsPrivate.OptionListDefined;
            Rule.IsPrivate.OptionListExclusive = hRule.IsPrivate.OptionListExclusive;
            Rule.IsPrivate.Mandatory = hRule.IsPrivate.Mandatory;
            Rule.IsPrivate.OptionListId = hRule.IsPrivate.OptionListId;
            Rule.IsPrivate.ResourceId = hRule.IsPrivate.ResourceId;
            Rule.IsPrivate.FieldLabel = hRule.IsPrivate.FieldLabel;
            Rule.IsPrivate.FieldName = hRule.IsPrivate.FieldName;
            Rule.IsPrivate.Tag = hRule.IsPrivate.Tag;
            // Date fields return NullPossible and all three value parts, overwriting the client's
            // TimeValue, DateValue and Value even where the saved object holds null.
            Rule.CreationDate.NullPossible = hRule.CreationDate.NullPossible;
            Rule.CreationDate.TimeValue = hRule.CreationDate.TimeValue;
            Rule.CreationDate.DateValue = hRule.CreationDate.DateValue;
            Rule.CreationDate.Value = hRule.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // hRule, so every date field returned by this service carries the same patterns
            // whatever the saved object holds.
            Rule.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            Rule.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            Rule.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            Rule.CreationDate.Key = hRule.CreationDate.Key;
            Rule.CreationDate.OptionListDefined = hRule.CreationDate.OptionListDefined;
            Rule.CreationDate.OptionListExclusive = hRule.CreationDate.OptionListExclusive;
            Rule.CreationDate.Mandatory = hRule.CreationDate.Mandatory;
            Rule.CreationDate.OptionListId = hRule.CreationDate.OptionListId;
            Rule.CreationDate.ResourceId = hRule.CreationDate.ResourceId;
            Rule.CreationDate.Modifiable = hRule.CreationDate.Modifiable;
            Rule.CreationDate.FieldLabel = hRule.CreationDate.FieldLabel;
            Rule.CreationDate.FieldName = hRule.CreationDate.FieldName;
            Rule.CreationDate.Tag = hRule.CreationDate.Tag;
            Rule.ModifiedBy.MustBeUserOrGroupKey = hRule.ModifiedBy.MustBeUserOrGroupKey;
            Rule.ModifiedBy.MustBeUserKey = hRule.ModifiedBy.MustBeUserKey;
            Rule.ModifiedBy.MaximumCharacters = hRule.ModifiedBy.MaximumCharacters;
            Rule.ModifiedBy.MinimumCharacters = hRule.ModifiedBy.MinimumCharacters;
            Rule.ModifiedBy.Value = hRule.ModifiedBy.Value;
            Rule.ModifiedBy.Key = hRule.ModifiedBy.Key;
            Rule.ModifiedBy.OptionListDefined = hRule.ModifiedBy.OptionListDefined;
            Rule.ModifiedBy.OptionListExclusive = hRule.ModifiedBy.OptionListExclusive;
            Rule.ModifiedBy.Mandatory = hRule.ModifiedBy.Mandatory;
            Rule.ModifiedBy.OptionListId = hRule.ModifiedBy.OptionListId;
            Rule.ModifiedBy.ResourceId = hRule.ModifiedBy.ResourceId;
            Rule.ModifiedBy.Modifiable = hRule.ModifiedBy.Modifiable;
            Rule.ModifiedBy.FieldLabel = hRule.ModifiedBy.FieldLabel;
            Rule.ModifiedBy.FieldName = hRule.ModifiedBy.FieldName;
            Rule.ModifiedBy.Tag = hRule.ModifiedBy.Tag;
            Rule.LastModifyDate.NullPossible = hRule.LastModifyDate.NullPossible;
            Rule.LastModifyDate.TimeValue = hRule.LastModifyDate.TimeValue;
            Rule.LastModifyDate.DateValue = hRule.LastModifyDate.DateValue;
            Rule.LastModifyDate.Value = hRule.LastModifyDate.Value;
            Rule.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            Rule.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            Rule.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            Rule.LastModifyDate.Key = hRule.LastModifyDate.Key;
            Rule.LastModifyDate.OptionListDefined = hRule.LastModifyDate.OptionListDefined;
            Rule.LastModifyDate.OptionListExclusive = hRule.LastModifyDate.OptionListExclusive;
            Rule.LastModifyDate.Mandatory = hRule.LastModifyDate.Mandatory;
            Rule.LastModifyDate.OptionListId = hRule.LastModifyDate.OptionListId;
            Rule.LastModifyDate.ResourceId = hRule.LastModifyDate.ResourceId;
            Rule.LastModifyDate.Modifiable = hRule.LastModifyDate.Modifiable;
            Rule.LastModifyDate.FieldLabel = hRule.LastModifyDate.FieldLabel;
            Rule.LastModifyDate.FieldName = hRule.LastModifyDate.FieldName;
            Rule.LastModifyDate.Tag = hRule.LastModifyDate.Tag;
            // OwnerAddressBook is copied back without a null test, so a null on the saved rule
            // clears the client's value.
            Rule.OwnerAddressBook = hRule.OwnerAddressBook;
            // Key is read after the save, so it reflects the key hRule holds at that point rather
            // than the one the client sent.
            Rule.Key = hRule.Key;
            int hline;

            // The bound is hRuleDataList.Count, and results are written into the caller's existing
            // array slot by slot; the array itself is never replaced or resized. Example: three
            // rows sent give list indexes 0, 1 and 2, which overwrite RuleDataList[0] through
            // RuleDataList[2], and the client gets a three-element array back.
            for ( hline = 0 ; hline < hRuleDataList.Count ; hline++ ) {
                // Each slot gets a new ColoringRuleData instead of the client's object, so any row
                // property not assigned below comes back at the new object's default.
                RuleDataList[hline] = new ColoringRuleData();
                // For each of the three row fields, Modifiable, Value, range, key, option-list
                // settings, Mandatory, labels and Tag are all copied back, mirroring the
                // ObjectType block of the rule.
                RuleDataList[hline].TextColor.Modifiable = hRuleDataList[hline].TextColor.Modifiable;
                RuleDataList[hline].TextColor.Value = hRuleDataList[hline].TextColor.Value;
                RuleDataList[hline].TextColor.MaximumValue = hRuleDataList[hline].TextColor.MaximumValue;
                RuleDataList[hline].TextColor.MinimumValue = hRuleDataList[hline].TextColor.MinimumValue;
                RuleDataList[hline].TextColor.Key = hRuleDataList[hline].TextColor.Key;
                RuleDataList[hline].TextColor.OptionListDefined = hRuleDataList[hline].TextColor.OptionListDefined;
                RuleDataList[hline].TextColor.OptionListExclusive = hRuleDataList[hline].TextColor.OptionListExclusive;
                RuleDataList[hline].TextColor.Mandatory = hRuleDataList[hline].TextColor.Mandatory;
                RuleDataList[hline].TextColor.OptionListId = hRuleDataList[hline].TextColor.OptionListId;
                RuleDataList[hline].TextColor.ResourceId = hRuleDataList[hline].TextColor.ResourceId;
                RuleDataList[hline].TextColor.FieldLabel = hRuleDataList[hline].TextColor.FieldLabel;
                RuleDataList[hline].TextColor.FieldName = hRuleDataList[hline].TextColor.FieldName;
                RuleDataList[hline].TextColor.Tag = hRuleDataList[hline].TextColor.Tag;
                RuleDataList[hline].BackColor.Modifiable = hRuleDataList[hline].BackColor.Modifiable;
                RuleDataList[hline].BackColor.Value = hRuleDataList[hline].BackColor.Value;
                RuleDataList[hline].BackColor.MaximumValue = hRuleDataList[hline].BackColor.MaximumValue;
                RuleDataList[hline].BackColor.MinimumValue = hRuleDataList[hline].BackColor.MinimumValue;
                RuleDataList[hline].BackColor.Key = hRuleDataList[hline].BackColor.Key;
                RuleDataList[hline].BackColor.OptionListDefined = hRuleDataList[hline].BackColor.OptionListDefined;
                RuleDataList[hline].BackColor.OptionListExclusive = hRuleDataList[hline].BackColor.OptionListExclusive;
                RuleDataList[hline].BackColor.Mandatory = hRuleDataList[hline].BackColor.Mandatory;
                RuleDataList[hline].BackColor.OptionListId = hRuleDataList[hline].BackColor.OptionListId;
                RuleDataList[hline].BackColor.ResourceId = hRuleDataList[hline].BackColor.ResourceId;
                RuleDataList[hline].BackColor.FieldLabel = hRuleDataList[hline].BackColor.FieldLabel;
                RuleDataList[hline].BackColor.FieldName = hRuleDataList[hline].BackColor.FieldName;
                RuleDataList[hline].BackColor.Tag = hRuleDataList[hline].BackColor.Tag;
                RuleDataList[hline].Priority.Modifiable = hRuleDataList[hline].Priority.Modifiable;
                RuleDataList[hline].Priority.Value = hRuleDataList[hline].Priority.Value;
                RuleDataList[hline].Priority.MaximumValue = hRuleDataList[hline].Priority.MaximumValue;
                RuleDataList[hline].Priority.MinimumValue = hRuleDataList[hline].Priority.MinimumValue;
                RuleDataList[hline].Priority.Key = hRuleDataList[hline].Priority.Key;
                RuleDataList[hline].Priority.OptionListDefined = hRuleDataList[hline].Priority.OptionListDefined;
                RuleDataList[hline].Priority.OptionListExclusive = hRuleDataList[hline].Priority.OptionListExclusive;
                RuleDataList[hline].Priority.Mandatory = hRuleDataList[hline].Priority.Mandatory;
                RuleDataList[hline].Priority.OptionListId = hRuleDataList[hline].Priority.OptionListId;
                RuleDataList[hline].Priority.ResourceId = hRuleDataList[hline].Priority.ResourceId;
                RuleDataList[hline].Priority.FieldLabel = hRuleDataList[hline].Priority.FieldLabel;
                RuleDataList[hline].Priority.FieldName = hRuleDataList[hline].Priority.FieldName;
                RuleDataList[hline].Priority.Tag = hRuleDataList[hline].Priority.Tag;
                // The row's OwnerAddressBook is returned without a null check, so a null on the
                // saved row clears the client's value.
                RuleDataList[hline].OwnerAddressBook = hRuleDataList[hline].OwnerAddressBook;
                // Key comes from the saved row, so slot i returns the key hRuleDataList[i] holds
                // after the save.
                RuleDataList[hline].Key = hRuleDataList[hline].Key;
            }
        }
        catch (MxException myMxDataException)
        {
            // Only MxException is translated here; retVal false and a new ErrorMessage tell the
            // client the call failed, with Message and Detail taken from the exception.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myMxDataException.ErrorDetail;
            errMsg.Message = myMxDataException.ErrorMessage;
        }

        // True here means the save and both copy-back passes finished.
        return retVal;
    }


    //--------------------------------------------------------------------------------
    // Methods for CurrencyAccess
    //--------------------------------------------------------------------------------

    /// <param name="sLoginString">  
    ///    Login as returned by the Login() method
    /// </param>
    /// <param name="errMsg"> 
    ///   This return parameter will be null if the called method succeeds.
    ///   If the method fails this return parameter will contain the reason 
    ///   the called method failed.
    /// </param>
    /// <returns> 
    ///   bool 
    /// </returns>
    [WebMethod]
    public bool CurrencyAccessGetNextQuarterEndDate (string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	// The same contract as the save method applies: true with errMsg null, or false with errMsg
	// filled from an MxException.
	bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster theMaster = GetAddressBookMaster();
            MxaCurrencyAccess myCurrencyAccess = theMaster.CreateCurrencyAccess( sLoginString );
            myCurrencyAccess.PopulateFieldLabels = false;

            // ReturnValue is a ref string assigned only after the call returns, so on failure the
            // client gets back the value it sent and must check the bool result before using it.
            ReturnValue = myCurrencyAccess.GetNextQuarterEndDate();
        }
        catch (MxException myMxDataException)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myMxDataException.ErrorDetail;
            errMsg.Message = myMxDataException.ErrorMessage;
        }

        return retVal;
    }


    //--------------------------------------------------------------------------------
    // Methods for NewsItemAccess
    //--------------------------------------------------------------------------------

    /// <param name="sLoginString">  
    ///    Login as returned by the Login() method
    /// </param>
    /// <param name="errMsg"> 
    ///   This return parameter will be null if the called method succeeds.
    ///   If the method fails this return parameter will contain the reason 
    ///   the called method failed.
    /// </param>
    /// <returns> 
    ///   bool 
    /// </returns>
    [WebMethod]
    public bool NewsItemAccessGetQ4StartDate (string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
	// Success or failure is reported the same way as in the other methods of this file.
	bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster theMaster = GetAddressBookMaster();
            MxaNewsItemAccess myNewsItemAccess = theMaster.CreateNewsItemAccess( sLoginString );
            myNewsItemAccess.PopulateFieldLabels = false;

            // fiscalYear is forwarded as given with no range check in this method; a rejection
            // reaches errMsg only if GetQ4StartDate signals it with an MxException.
            ReturnValue = myNewsItemAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException myMxDataException)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myMxDataException.ErrorDetail;
            errMsg.Message = myMxDataException.ErrorMessage;
        }

        return retVal;
    }


    //--------------------------------------------------------------------------------
    // Methods for TaskAccess
    //--------------------------------------------------------------------------------

    /// <param name="sLoginString">  
    ///    Login as returned by the Login() method
    /// </param>
    /// <param name="errMsg"> 
    ///   This return parameter will be null if the called method succeeds.
    ///   If the method fails this return parameter will contain the reason 
    ///   the called method failed.
    /// </param>
    /// <returns> 
    ///   bool 
    /// </returns>
    [WebMethod]
    public bool TaskAccessReadCorporateCurrencyKey (string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	// The same return and errMsg contract as the other methods holds here.
	bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster theMaster = GetAddressBookMaster();
            MxaTaskAccess myTaskAccess = theMaster.CreateTaskAccess( sLoginString );
            myTaskAccess.PopulateFieldLabels = false;

            // The key string is passed through unchanged; on failure ReturnValue keeps the
            // caller's value.
            ReturnValue = myTaskAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException myMxDataException)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myMxDataException.ErrorDetail;
            errMsg.Message = myMxDataException.ErrorMessage;
        }

        return retVal;
    }


    //--------------------------------------------------------------------------------
    // Methods for CSCaseAccess
    //--------------------------------------------------------------------------------

    /// <param name="sLoginString">  
    ///    Login as returned by the Login() method
    /// </param>
    /// <param name="errMsg"> 
    ///   This return parameter will be null if the called method succeeds.
    ///   If the method fails this return parameter will contain the reason 
    ///   the called method failed.
    /// </param>
    /// <returns> 
    ///   bool 
    /// </returns>
    [WebMethod]
    public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseEscalate (string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
	// The same return and errMsg contract holds; here the ref result is a bool.
	bool retVal = true;
        errMsg = null;

        try {
            AddressBookMaster theMaster = GetAddressBookMaster();
            MxaCSCaseAccess myCSCaseAccess = theMaster.CreateCSCaseAccess( sLoginString );
            myCSCaseAccess.PopulateFieldLabels = false;

            // Because ReturnValue is a ref bool assigned only on success, a failed call returns
            // the client's own value, so false in ReturnValue cannot be told apart from a failure
            // without checking the method's return value.
            ReturnValue = myCSCaseAccess.IsCustomerNotificationTemplateDefinedForCSCaseEscalate();
        }
        catch (MxException myMxDataException)
        {
            // Failure handling matches every other method in this file: retVal false, and errMsg
            // built from the exception's message and detail.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = myMxDataException.ErrorDetail;
            errMsg.Message = myMxDataException.ErrorMessage;
        }

        return retVal;
    }

}
