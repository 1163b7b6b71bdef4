/*
 * Saves a user's default opportunity entry through the Valraria.Data layer and returns the stored
 * result to the web-service caller in the same object it sent. The method builds a fresh
 * DefaultOpportunityEntry and copies in the caller's values only for fields that the fresh entry
 * marks modifiable. It then passes that entry, with sUserKey, to an OpportunityAccess created from
 * the login string. After the save it copies every field's value, limits, flags, label and tag
 * from the saved entry into the caller's ref object, so the reply shows what was stored rather
 * than what was sent. All steps run in one fixed order inside a single try block, and an
 * MxException from any of them becomes a false return with errMsg filled.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Saves the caller's default opportunity entry for the user given by sUserKey. It then refills
    /// pDefaultOpportunityEntry with every field's stored value and rules, and returns true on
    /// success. An MxException is the only failure that returns false; any other exception leaves
    /// the method uncaught.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessSetDefaultOpportunityEntry(string sLoginString, ref DefaultOpportunityEntry pDefaultOpportunityEntry, string sUserKey, out ErrorMessage errMsg)
    {
        // bSuccess is set to false in one place only, the MxException handler, so every run that
        // reaches the return without entering that handler reports true.
        bool bSuccess = true;
        // errMsg stays null on success. Callers should test the return value, not errMsg, since
        // the out parameter must be assigned before any return.
        errMsg = null;

        // The try block opens before the address book master is obtained, so an MxException thrown
        // while getting the master or creating the access object is also caught. In that case the
        // method returns false before the caller's entry has been read at all.
        try
        {
            // GetAddressBookMaster is called on every request, and abMaster is used only to create
            // the access object on the next line; it is not referenced again after that.
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();

            // sLoginString is passed only to CreateOpportunityAccess and sUserKey only to the
            // later save call. The login therefore decides which access object does the work,
            // while the user key is handed to SetDefaultOpportunityEntry with the filled entry.
            // The same oOpportunityAccess instance receives both the flag setting below and the
            // save.
            Valraria.Data.OpportunityAccess oOpportunityAccess = abMaster.CreateOpportunityAccess(sLoginString);
            // PopulateFieldLabels is switched off before the one call made through this access
            // object, so whatever it governs applies to that SetDefaultOpportunityEntry call.
            // FieldLabel and FieldName are still copied back from the saved entry for every field
            // further down, carrying whatever values the saved entry then holds.
            oOpportunityAccess.PopulateFieldLabels = false;
            // A fresh entry is built rather than the caller's object being sent on. Each
            // Modifiable check below reads this new object, so a Modifiable flag set by the caller
            // has no effect on what gets copied.
            Valraria.Data.DefaultOpportunityEntry dfle = new Valraria.Data.DefaultOpportunityEntry();
            // The key is reset only when the caller supplies a non-empty one. A null or empty key
            // leaves the new entry with the key it was created with.
            if (pDefaultOpportunityEntry.Key != null && pDefaultOpportunityEntry.Key.Length > 0)
            {
                // ResetKey runs before any field is copied and before the save, so every field
                // assignment below lands on an entry that already carries the caller's key.
                // Example: a caller sending Key K1 gets ResetKey called with K1 here. The entry
                // Key copied back at the very end of the try block is then read from the saved
                // entry, not taken again from the caller.
                dfle.ResetKey(pDefaultOpportunityEntry.Key);
            }

            // Every field is guarded by the new entry's own Modifiable flag. A value for a
            // non-modifiable field is dropped silently, not reported as an error.
            if (dfle.ClientId.Modifiable)
            {
                // For string-like fields a null Value is skipped, so the new entry keeps its
                // initial value. Tag is copied even when null.
                if (pDefaultOpportunityEntry.ClientId.Value != null)
                {
                    // Example: with ClientId modifiable, a caller Value of A and Tag of T put both
                    // A and T on the new entry. A caller Value of null with Tag T leaves the new
                    // entry's own ClientId value in place and still sets T.
                    dfle.ClientId.Value = pDefaultOpportunityEntry.ClientId.Value;
                }
                // Tag sits inside the Modifiable guard. If the new entry does not mark ClientId
                // modifiable, the caller's Tag is dropped along with its value, and the Tag
                // returned to the caller is the saved entry's own.
                dfle.ClientId.Tag = pDefaultOpportunityEntry.ClientId.Tag;
            }
            // ContactNumber is the first of the numeric fields. Its guard works like the string
            // ones, but its write-back further down returns MaximumValue and MinimumValue in place
            // of character limits and user-key flags.
            if (dfle.ContactNumber.Modifiable)
            {
                // ContactNumber is copied without a null check, unlike the string fields. The same
                // goes for Status, Reason, the revenue and cost fields, ProbabilityClosing,
                // Category, Product and NotifyFlag.
                dfle.ContactNumber.Value = pDefaultOpportunityEntry.ContactNumber.Value;
                // As with every field, Tag travels with the value inside the guard and is later
                // read back from the saved entry, so the Tag the caller receives is the one the
                // saved entry holds after the save.
                dfle.ContactNumber.Tag = pDefaultOpportunityEntry.ContactNumber.Tag;
            }
            // OpportunityId is one of the string fields a caller may send as null to leave
            // unchanged. A non-null value is placed on the new entry exactly as sent; this method
            // checks neither its length nor its format against the character limits that come back
            // below.
            if (dfle.OpportunityId.Modifiable)
            {
                if (pDefaultOpportunityEntry.OpportunityId.Value != null)
                {
                    dfle.OpportunityId.Value = pDefaultOpportunityEntry.OpportunityId.Value;
                }
                dfle.OpportunityId.Tag = pDefaultOpportunityEntry.OpportunityId.Tag;
            }
            // ParentName is the only parent-related member the caller can set. ParentKey is never
            // read from the caller and only comes back from the saved entry after the save.
            if (dfle.ParentName.Modifiable)
            {
                if (pDefaultOpportunityEntry.ParentName.Value != null)
                {
                    dfle.ParentName.Value = pDefaultOpportunityEntry.ParentName.Value;
                }
                dfle.ParentName.Tag = pDefaultOpportunityEntry.ParentName.Tag;
            }
            // StrategyName and Strategy are separate fields, each with its own Modifiable guard.
            // This method copies them independently and never checks one against the other.
            if (dfle.StrategyName.Modifiable)
            {
                if (pDefaultOpportunityEntry.StrategyName.Value != null)
                {
                    dfle.StrategyName.Value = pDefaultOpportunityEntry.StrategyName.Value;
                }
                dfle.StrategyName.Tag = pDefaultOpportunityEntry.StrategyName.Tag;
            }
            // TeamName is copied independently of Team further down. A caller that sends only one
            // of the pair changes only that one on the new entry, provided it is modifiable.
            if (dfle.TeamName.Modifiable)
            {
                if (pDefaultOpportunityEntry.TeamName.Value != null)
                {
                    dfle.TeamName.Value = pDefaultOpportunityEntry.TeamName.Value;
                }
                dfle.TeamName.Tag = pDefaultOpportunityEntry.TeamName.Tag;
            }
            // Objective, like the other free-text fields here, goes in without any length check in
            // this method. Its MaximumCharacters and MinimumCharacters are only reported back
            // after the save, so the caller learns the limits from the reply.
            if (dfle.Objective.Modifiable)
            {
                if (pDefaultOpportunityEntry.Objective.Value != null)
                {
                    dfle.Objective.Value = pDefaultOpportunityEntry.Objective.Value;
                }
                dfle.Objective.Tag = pDefaultOpportunityEntry.Objective.Tag;
            }
            // Comment follows the same null-skip rule. A caller that wants the field left at the
            // new entry's initial value must send null, because any non-null value is copied over
            // it.
            if (dfle.Comment.Modifiable)
            {
                if (pDefaultOpportunityEntry.Comment.Value != null)
                {
                    dfle.Comment.Value = pDefaultOpportunityEntry.Comment.Value;
                }
                dfle.Comment.Tag = pDefaultOpportunityEntry.Comment.Tag;
            }
            // Creator reaches the new entry only if the entry reports the field as modifiable.
            // Otherwise the caller's Creator value and Tag are both ignored, and the write-back
            // returns the saved entry's Creator together with Modifiable false.
            if (dfle.Creator.Modifiable)
            {
                if (pDefaultOpportunityEntry.Creator.Value != null)
                {
                    dfle.Creator.Value = pDefaultOpportunityEntry.Creator.Value;
                }
                dfle.Creator.Tag = pDefaultOpportunityEntry.Creator.Tag;
            }
            // ModifiedBy is treated exactly like Creator: whether a caller-supplied value reaches
            // the save depends solely on the new entry's own Modifiable flag for it.
            if (dfle.ModifiedBy.Modifiable)
            {
                if (pDefaultOpportunityEntry.ModifiedBy.Value != null)
                {
                    dfle.ModifiedBy.Value = pDefaultOpportunityEntry.ModifiedBy.Value;
                }
                dfle.ModifiedBy.Tag = pDefaultOpportunityEntry.ModifiedBy.Tag;
            }
            // CompletionComment is copied independently of Status and Reason; this method does not
            // tie sending it to any particular status value.
            if (dfle.CompletionComment.Modifiable)
            {
                if (pDefaultOpportunityEntry.CompletionComment.Value != null)
                {
                    dfle.CompletionComment.Value = pDefaultOpportunityEntry.CompletionComment.Value;
                }
                dfle.CompletionComment.Tag = pDefaultOpportunityEntry.CompletionComment.Tag;
            }
            // Because Status has no null-skip branch, a caller cannot leave it untouched while it
            // is modifiable: the caller's Value always replaces the new entry's. Status and
            // StatusName are copied separately and never checked against each other in this
            // method.
            if (dfle.Status.Modifiable)
            {
                dfle.Status.Value = pDefaultOpportunityEntry.Status.Value;
                dfle.Status.Tag = pDefaultOpportunityEntry.Status.Tag;
            }
            // Reason mirrors Status. A modifiable Reason always takes the caller's value, and
            // ReasonName is copied on its own further down.
            if (dfle.Reason.Modifiable)
            {
                dfle.Reason.Value = pDefaultOpportunityEntry.Reason.Value;
                dfle.Reason.Tag = pDefaultOpportunityEntry.Reason.Tag;
            }
            // Cost is the first decimal field; its write-back also returns DecimalPlaces, which
            // integer fields such as Status do not carry. With Cost modifiable, the caller's Value
            // always replaces the new entry's, because there is no null-skip branch.
            if (dfle.Cost.Modifiable)
            {
				dfle.Cost.Value = pDefaultOpportunityEntry.Cost.Value;
				dfle.Cost.Tag = pDefaultOpportunityEntry.Cost.Tag;
            }
            // ActualRevenue and CorporateActualRevenue are separate fields with separate guards.
            // This method copies each from the caller as sent and derives neither from the other.
            if (dfle.ActualRevenue.Modifiable)
            {
				dfle.ActualRevenue.Value = pDefaultOpportunityEntry.ActualRevenue.Value;
				dfle.ActualRevenue.Tag = pDefaultOpportunityEntry.ActualRevenue.Tag;
            }
            // ForecastRevenue is likewise copied on its own, independent of
            // CorporateForecastRevenue and of RevenueCurrencyKey.
            if (dfle.ForecastRevenue.Modifiable)
            {
				dfle.ForecastRevenue.Value = pDefaultOpportunityEntry.ForecastRevenue.Value;
				dfle.ForecastRevenue.Tag = pDefaultOpportunityEntry.ForecastRevenue.Tag;
            }
            // ProbabilityClosing is a numeric field with a range but no DecimalPlaces in its
            // write-back. This method passes the caller's value through without checking it
            // against MaximumValue or MinimumValue.
            if (dfle.ProbabilityClosing.Modifiable)
            {
				dfle.ProbabilityClosing.Value = pDefaultOpportunityEntry.ProbabilityClosing.Value;
				dfle.ProbabilityClosing.Tag = pDefaultOpportunityEntry.ProbabilityClosing.Tag;
            }
            // Date fields carry three separate parts. TimeValue, DateValue and then Value are each
            // copied only when non-null, in that order, so a caller can send just one part.
            if (dfle.StartDate.Modifiable)
            {
                // Example: a caller sends StartDate with DateValue set and with TimeValue and
                // Value both null. Only the date part of the new entry changes, and the other two
                // parts keep their initial values. After the save, all three are read back from
                // the saved entry.
                if (pDefaultOpportunityEntry.StartDate.TimeValue != null)
                {
                    dfle.StartDate.TimeValue = pDefaultOpportunityEntry.StartDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.StartDate.DateValue != null)
                {
                    dfle.StartDate.DateValue = pDefaultOpportunityEntry.StartDate.DateValue;
                }
                // Value is copied after TimeValue and DateValue, so when the caller sends all
                // three, the assignment to Value is the last one applied to the new entry's
                // StartDate.
                if (pDefaultOpportunityEntry.StartDate.Value != null)
                {
                    dfle.StartDate.Value = pDefaultOpportunityEntry.StartDate.Value;
                }
                // Tag is copied even when every date part is null, so a caller can change only a
                // date field's Tag by sending null parts to a modifiable date field.
                dfle.StartDate.Tag = pDefaultOpportunityEntry.StartDate.Tag;
            }
            // CloseDate, EstimatedCloseDate and DisplayCloseDate are three separate fields, each
            // with its own guard. This method keeps no link between them, so before the save each
            // holds only what the caller sent for it or the new entry's initial value.
            if (dfle.CloseDate.Modifiable)
            {
                if (pDefaultOpportunityEntry.CloseDate.TimeValue != null)
                {
                    dfle.CloseDate.TimeValue = pDefaultOpportunityEntry.CloseDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.CloseDate.DateValue != null)
                {
                    dfle.CloseDate.DateValue = pDefaultOpportunityEntry.CloseDate.DateValue;
                }
                if (pDefaultOpportunityEntry.CloseDate.Value != null)
                {
                    dfle.CloseDate.Value = pDefaultOpportunityEntry.CloseDate.Value;
                }
                dfle.CloseDate.Tag = pDefaultOpportunityEntry.CloseDate.Tag;
            }
            // EstimatedCloseDate repeats the three-part copy: each part sent as null leaves that
            // same part of the new entry unchanged, independently of the other two.
            if (dfle.EstimatedCloseDate.Modifiable)
            {
                if (pDefaultOpportunityEntry.EstimatedCloseDate.TimeValue != null)
                {
                    dfle.EstimatedCloseDate.TimeValue = pDefaultOpportunityEntry.EstimatedCloseDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.EstimatedCloseDate.DateValue != null)
                {
                    dfle.EstimatedCloseDate.DateValue = pDefaultOpportunityEntry.EstimatedCloseDate.DateValue;
                }
                if (pDefaultOpportunityEntry.EstimatedCloseDate.Value != null)
                {
                    dfle.EstimatedCloseDate.Value = pDefaultOpportunityEntry.EstimatedCloseDate.Value;
                }
                dfle.EstimatedCloseDate.Tag = pDefaultOpportunityEntry.EstimatedCloseDate.Tag;
            }
            // DisplayCloseDate is copied like the other date fields, and whether a caller value
            // for it reaches the save depends only on the new entry's Modifiable flag.
            if (dfle.DisplayCloseDate.Modifiable)
            {
                if (pDefaultOpportunityEntry.DisplayCloseDate.TimeValue != null)
                {
                    dfle.DisplayCloseDate.TimeValue = pDefaultOpportunityEntry.DisplayCloseDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.DisplayCloseDate.DateValue != null)
                {
                    dfle.DisplayCloseDate.DateValue = pDefaultOpportunityEntry.DisplayCloseDate.DateValue;
                }
                if (pDefaultOpportunityEntry.DisplayCloseDate.Value != null)
                {
                    dfle.DisplayCloseDate.Value = pDefaultOpportunityEntry.DisplayCloseDate.Value;
                }
                dfle.DisplayCloseDate.Tag = pDefaultOpportunityEntry.DisplayCloseDate.Tag;
            }
            // CreationDate goes through the same guard. When the new entry does not mark it
            // modifiable, all three parts and the Tag from the caller are dropped, and the saved
            // entry's date comes back in the reply.
            if (dfle.CreationDate.Modifiable)
            {
                if (pDefaultOpportunityEntry.CreationDate.TimeValue != null)
                {
                    dfle.CreationDate.TimeValue = pDefaultOpportunityEntry.CreationDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.CreationDate.DateValue != null)
                {
                    dfle.CreationDate.DateValue = pDefaultOpportunityEntry.CreationDate.DateValue;
                }
                if (pDefaultOpportunityEntry.CreationDate.Value != null)
                {
                    dfle.CreationDate.Value = pDefaultOpportunityEntry.CreationDate.Value;
                }
                dfle.CreationDate.Tag = pDefaultOpportunityEntry.CreationDate.Tag;
            }
            // LastModifyDate is the last date field copied in. As with the others, its
            // NullPossible flag is not read from the caller and is only reported back after the
            // save.
            if (dfle.LastModifyDate.Modifiable)
            {
                if (pDefaultOpportunityEntry.LastModifyDate.TimeValue != null)
                {
                    dfle.LastModifyDate.TimeValue = pDefaultOpportunityEntry.LastModifyDate.TimeValue;
                }
                if (pDefaultOpportunityEntry.LastModifyDate.DateValue != null)
                {
                    dfle.LastModifyDate.DateValue = pDefaultOpportunityEntry.LastModifyDate.DateValue;
                }
                if (pDefaultOpportunityEntry.LastModifyDate.Value != null)
                {
                    dfle.LastModifyDate.Value = pDefaultOpportunityEntry.LastModifyDate.Value;
                }
                dfle.LastModifyDate.Tag = pDefaultOpportunityEntry.LastModifyDate.Tag;
            }
            // Rating is a string field here, with character limits in its write-back rather than a
            // numeric range. A null caller Value leaves the new entry's Rating as it was.
            if (dfle.Rating.Modifiable)
            {
                if (pDefaultOpportunityEntry.Rating.Value != null)
                {
                    dfle.Rating.Value = pDefaultOpportunityEntry.Rating.Value;
                }
                dfle.Rating.Tag = pDefaultOpportunityEntry.Rating.Tag;
            }
            // TeamLeader is copied as a string. The MustBeUserKey and MustBeUserOrGroupKey flags
            // returned for it below are not checked against the caller's value in this method.
            if (dfle.TeamLeader.Modifiable)
            {
                if (pDefaultOpportunityEntry.TeamLeader.Value != null)
                {
                    dfle.TeamLeader.Value = pDefaultOpportunityEntry.TeamLeader.Value;
                }
                dfle.TeamLeader.Tag = pDefaultOpportunityEntry.TeamLeader.Tag;
            }
            // Strategy is a string field copied separately from StrategyName; sending one does not
            // change the other on the new entry.
            if (dfle.Strategy.Modifiable)
            {
                if (pDefaultOpportunityEntry.Strategy.Value != null)
                {
                    dfle.Strategy.Value = pDefaultOpportunityEntry.Strategy.Value;
                }
                dfle.Strategy.Tag = pDefaultOpportunityEntry.Strategy.Tag;
            }
            // StatusName is copied under its own guard, independent of the numeric Status copied
            // earlier.
            if (dfle.StatusName.Modifiable)
            {
                if (pDefaultOpportunityEntry.StatusName.Value != null)
                {
                    dfle.StatusName.Value = pDefaultOpportunityEntry.StatusName.Value;
                }
                dfle.StatusName.Tag = pDefaultOpportunityEntry.StatusName.Tag;
            }
            // ReasonName is likewise independent of the numeric Reason; a caller can send either,
            // both or neither.
            if (dfle.ReasonName.Modifiable)
            {
                if (pDefaultOpportunityEntry.ReasonName.Value != null)
                {
                    dfle.ReasonName.Value = pDefaultOpportunityEntry.ReasonName.Value;
                }
                dfle.ReasonName.Tag = pDefaultOpportunityEntry.ReasonName.Tag;
            }
            // ContactKey, ContactName and ContactNumber are three separate fields. This method
            // copies each under its own guard and does not derive one from another.
            if (dfle.ContactKey.Modifiable)
            {
                if (pDefaultOpportunityEntry.ContactKey.Value != null)
                {
                    dfle.ContactKey.Value = pDefaultOpportunityEntry.ContactKey.Value;
                }
                dfle.ContactKey.Tag = pDefaultOpportunityEntry.ContactKey.Tag;
            }
            // NextAction and EstimatedNextAction are plain string fields here, copied under the
            // same null-skip rule as the other text fields, not as three-part dates.
            if (dfle.NextAction.Modifiable)
            {
                if (pDefaultOpportunityEntry.NextAction.Value != null)
                {
                    dfle.NextAction.Value = pDefaultOpportunityEntry.NextAction.Value;
                }
                dfle.NextAction.Tag = pDefaultOpportunityEntry.NextAction.Tag;
            }
            // EstimatedNextAction is guarded separately from NextAction, so a caller may change
            // one and leave the other at the new entry's initial value.
            if (dfle.EstimatedNextAction.Modifiable)
            {
                if (pDefaultOpportunityEntry.EstimatedNextAction.Value != null)
                {
                    dfle.EstimatedNextAction.Value = pDefaultOpportunityEntry.EstimatedNextAction.Value;
                }
                dfle.EstimatedNextAction.Tag = pDefaultOpportunityEntry.EstimatedNextAction.Tag;
            }
            // LostTo is copied like any other string field, regardless of the Status or Reason
            // values sent in the same call.
            if (dfle.LostTo.Modifiable)
            {
                if (pDefaultOpportunityEntry.LostTo.Value != null)
                {
                    dfle.LostTo.Value = pDefaultOpportunityEntry.LostTo.Value;
                }
                dfle.LostTo.Tag = pDefaultOpportunityEntry.LostTo.Tag;
            }
            // ContactName is taken as sent when non-null and modifiable; this method does not look
            // it up from ContactKey or ContactNumber.
            if (dfle.ContactName.Modifiable)
            {
                if (pDefaultOpportunityEntry.ContactName.Value != null)
                {
                    dfle.ContactName.Value = pDefaultOpportunityEntry.ContactName.Value;
                }
                dfle.ContactName.Tag = pDefaultOpportunityEntry.ContactName.Tag;
            }
            // Team is the string counterpart of TeamName and is guarded separately from it and
            // from TeamLeader.
            if (dfle.Team.Modifiable)
            {
                if (pDefaultOpportunityEntry.Team.Value != null)
                {
                    dfle.Team.Value = pDefaultOpportunityEntry.Team.Value;
                }
                dfle.Team.Tag = pDefaultOpportunityEntry.Team.Tag;
            }
            // RevenueCurrencyKey is copied as a string with the null-skip rule, while the revenue
            // amounts around it have no null check. A caller can therefore leave the currency key
            // unchanged but, while they are modifiable, not the amounts.
            if (dfle.RevenueCurrencyKey.Modifiable)
            {
                if (pDefaultOpportunityEntry.RevenueCurrencyKey.Value != null)
                {
                    dfle.RevenueCurrencyKey.Value = pDefaultOpportunityEntry.RevenueCurrencyKey.Value;
                }
                dfle.RevenueCurrencyKey.Tag = pDefaultOpportunityEntry.RevenueCurrencyKey.Tag;
            }
            // CorporateActualRevenue is a decimal field copied straight from the caller when
            // modifiable. This method does not compute it from ActualRevenue or
            // RevenueCurrencyKey.
            if (dfle.CorporateActualRevenue.Modifiable)
            {
				dfle.CorporateActualRevenue.Value = pDefaultOpportunityEntry.CorporateActualRevenue.Value;
				dfle.CorporateActualRevenue.Tag = pDefaultOpportunityEntry.CorporateActualRevenue.Tag;
            }
            // CorporateForecastRevenue follows the same rule as CorporateActualRevenue and is not
            // derived from ForecastRevenue here.
            if (dfle.CorporateForecastRevenue.Modifiable)
            {
				dfle.CorporateForecastRevenue.Value = pDefaultOpportunityEntry.CorporateForecastRevenue.Value;
				dfle.CorporateForecastRevenue.Tag = pDefaultOpportunityEntry.CorporateForecastRevenue.Tag;
            }
            // CompetitorAssigned and PartnerAssigned are string fields copied under the null-skip
            // rule, each guarded on its own.
            if (dfle.CompetitorAssigned.Modifiable)
            {
                if (pDefaultOpportunityEntry.CompetitorAssigned.Value != null)
                {
                    dfle.CompetitorAssigned.Value = pDefaultOpportunityEntry.CompetitorAssigned.Value;
                }
                dfle.CompetitorAssigned.Tag = pDefaultOpportunityEntry.CompetitorAssigned.Tag;
            }
            // PartnerAssigned is copied regardless of what was sent for CompetitorAssigned; the
            // two guards are evaluated separately.
            if (dfle.PartnerAssigned.Modifiable)
            {
                if (pDefaultOpportunityEntry.PartnerAssigned.Value != null)
                {
                    dfle.PartnerAssigned.Value = pDefaultOpportunityEntry.PartnerAssigned.Value;
                }
                dfle.PartnerAssigned.Tag = pDefaultOpportunityEntry.PartnerAssigned.Tag;
            }
            // Category and Product are numeric fields with no null-skip branch, while CategoryName
            // and ProductName below are strings that skip null. The pairs are copied
            // independently.
            if (dfle.Category.Modifiable)
            {
				dfle.Category.Value = pDefaultOpportunityEntry.Category.Value;
				dfle.Category.Tag = pDefaultOpportunityEntry.Category.Tag;
            }
            // Product, like Category, always takes the caller's value when modifiable, even when
            // ProductName is sent as null and therefore skipped.
            if (dfle.Product.Modifiable)
            {
				dfle.Product.Value = pDefaultOpportunityEntry.Product.Value;
				dfle.Product.Tag = pDefaultOpportunityEntry.Product.Tag;
            }
            // ProductName is copied as sent and is not matched against the numeric Product value
            // in this method.
            if (dfle.ProductName.Modifiable)
            {
                if (pDefaultOpportunityEntry.ProductName.Value != null)
                {
                    dfle.ProductName.Value = pDefaultOpportunityEntry.ProductName.Value;
                }
                dfle.ProductName.Tag = pDefaultOpportunityEntry.ProductName.Tag;
            }
            // CategoryName is the last string field copied in, under the same null-skip rule as
            // the others.
            if (dfle.CategoryName.Modifiable)
            {
                if (pDefaultOpportunityEntry.CategoryName.Value != null)
                {
                    dfle.CategoryName.Value = pDefaultOpportunityEntry.CategoryName.Value;
                }
                dfle.CategoryName.Tag = pDefaultOpportunityEntry.CategoryName.Tag;
            }
            // NotifyFlag is copied as a numeric field with no null check. Its write-back returns
            // MaximumValue and MinimumValue, so the caller sees its allowed range as for any other
            // numeric field.
            if (dfle.NotifyFlag.Modifiable)
            {
				dfle.NotifyFlag.Value = pDefaultOpportunityEntry.NotifyFlag.Value;
				dfle.NotifyFlag.Tag = pDefaultOpportunityEntry.NotifyFlag.Tag;
            }
			// MonitoringUsers has no Modifiable guard and no null check, so a null list from the
			// caller is passed on as null.
			dfle.MonitoringUsers = pDefaultOpportunityEntry.MonitoringUsers;
            // OwnerAddressBook is replaced only when the caller sends one; otherwise the new
            // entry's own value stays.
            if (pDefaultOpportunityEntry.OwnerAddressBook != null)
            {
                    // Example: a caller that sends no OwnerAddressBook leaves the new entry's own
                    // value for the save. The write-back then returns the saved entry's
                    // OwnerAddressBook in place of the caller's null.
                    dfle.OwnerAddressBook = pDefaultOpportunityEntry.OwnerAddressBook;
            }
            // Nothing is written back to pDefaultOpportunityEntry until this save returns. If it
            // throws MxException, the caller's ref entry keeps exactly the values it sent in.
            oOpportunityAccess.SetDefaultOpportunityEntry(dfle, sUserKey);
            // The write-back covers all fields, including those that were not modifiable. This
            // lets the caller read each field's limits, mandatory flag, option-list settings and
            // label alongside the stored value.
            pDefaultOpportunityEntry.ClientId.Modifiable = dfle.ClientId.Modifiable;
            // MustBeUserOrGroupKey and MustBeUserKey are reported only for string fields; the
            // numeric, decimal and date blocks below have no such flags in their write-back.
            pDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey = dfle.ClientId.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ClientId.MustBeUserKey = dfle.ClientId.MustBeUserKey;
            // Example: if the saved ClientId reports MaximumCharacters 20 and MinimumCharacters 1,
            // the caller receives those two numbers. A later call with a longer ClientId is not
            // stopped by this method, which never checks them on the way in.
            pDefaultOpportunityEntry.ClientId.MaximumCharacters = dfle.ClientId.MaximumCharacters;
            pDefaultOpportunityEntry.ClientId.MinimumCharacters = dfle.ClientId.MinimumCharacters;
            // Value comes from the saved entry, not from the input. A value skipped above because
            // it was null or not modifiable comes back as the stored value.
            pDefaultOpportunityEntry.ClientId.Value = dfle.ClientId.Value;
            // The field's own Key is copied back separately from the entry's Key, which is set
            // only at the very end of the try block.
            pDefaultOpportunityEntry.ClientId.Key = dfle.ClientId.Key;
            // OptionListDefined and OptionListExclusive come back together, with OptionListId a
            // few assignments later, so a caller gets all of a field's option-list settings in one
            // reply.
            pDefaultOpportunityEntry.ClientId.OptionListDefined = dfle.ClientId.OptionListDefined;
            pDefaultOpportunityEntry.ClientId.OptionListExclusive = dfle.ClientId.OptionListExclusive;
            // Mandatory is returned for every field, including those the new entry did not mark
            // modifiable.
            pDefaultOpportunityEntry.ClientId.Mandatory = dfle.ClientId.Mandatory;
            pDefaultOpportunityEntry.ClientId.OptionListId = dfle.ClientId.OptionListId;
            // ResourceId and OptionListId are copied as stored on the saved entry; this method
            // never reads them from the caller.
            pDefaultOpportunityEntry.ClientId.ResourceId = dfle.ClientId.ResourceId;
            // FieldLabel is read after a save made with PopulateFieldLabels switched off, so the
            // caller receives whatever label the saved entry holds at that point.
            pDefaultOpportunityEntry.ClientId.FieldLabel = dfle.ClientId.FieldLabel;
            // FieldName, like FieldLabel, is never read from the caller and is only returned.
            pDefaultOpportunityEntry.ClientId.FieldName = dfle.ClientId.FieldName;

            // Tag is written back last in each field's block. It is the saved entry's Tag, so for
            // a field that was not modifiable it may differ from the Tag the caller sent.
            pDefaultOpportunityEntry.ClientId.Tag = dfle.ClientId.Tag;

            // For numeric fields, Modifiable comes back first and Value right after it, followed
            // by the range rather than character limits.
            pDefaultOpportunityEntry.ContactNumber.Modifiable = dfle.ContactNumber.Modifiable;
            pDefaultOpportunityEntry.ContactNumber.Value = dfle.ContactNumber.Value;
            // Example: if the saved ContactNumber reports MaximumValue 100 and MinimumValue 0,
            // they are returned as they stand; this method never checks the caller's ContactNumber
            // against them.
            pDefaultOpportunityEntry.ContactNumber.MaximumValue = dfle.ContactNumber.MaximumValue;
            pDefaultOpportunityEntry.ContactNumber.MinimumValue = dfle.ContactNumber.MinimumValue;
            pDefaultOpportunityEntry.ContactNumber.Key = dfle.ContactNumber.Key;
            pDefaultOpportunityEntry.ContactNumber.OptionListDefined = dfle.ContactNumber.OptionListDefined;
            pDefaultOpportunityEntry.ContactNumber.OptionListExclusive = dfle.ContactNumber.OptionListExclusive;
            pDefaultOpportunityEntry.ContactNumber.Mandatory = dfle.ContactNumber.Mandatory;
            pDefaultOpportunityEntry.ContactNumber.OptionListId = dfle.ContactNumber.OptionListId;
            pDefaultOpportunityEntry.ContactNumber.ResourceId = dfle.ContactNumber.ResourceId;
            pDefaultOpportunityEntry.ContactNumber.FieldLabel = dfle.ContactNumber.FieldLabel;
            pDefaultOpportunityEntry.ContactNumber.FieldName = dfle.ContactNumber.FieldName;

            pDefaultOpportunityEntry.ContactNumber.Tag = dfle.ContactNumber.Tag;

            // The next several string fields return the same fourteen members as ClientId, in the
            // same order, and then Tag.
            pDefaultOpportunityEntry.OpportunityId.Modifiable = dfle.OpportunityId.Modifiable;
            pDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey = dfle.OpportunityId.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.OpportunityId.MustBeUserKey = dfle.OpportunityId.MustBeUserKey;
            pDefaultOpportunityEntry.OpportunityId.MaximumCharacters = dfle.OpportunityId.MaximumCharacters;
            pDefaultOpportunityEntry.OpportunityId.MinimumCharacters = dfle.OpportunityId.MinimumCharacters;
            pDefaultOpportunityEntry.OpportunityId.Value = dfle.OpportunityId.Value;
            pDefaultOpportunityEntry.OpportunityId.Key = dfle.OpportunityId.Key;
            pDefaultOpportunityEntry.OpportunityId.OptionListDefined = dfle.OpportunityId.OptionListDefined;
            pDefaultOpportunityEntry.OpportunityId.OptionListExclusive = dfle.OpportunityId.OptionListExclusive;
            pDefaultOpportunityEntry.OpportunityId.Mandatory = dfle.OpportunityId.Mandatory;
            pDefaultOpportunityEntry.OpportunityId.OptionListId = dfle.OpportunityId.OptionListId;
            pDefaultOpportunityEntry.OpportunityId.ResourceId = dfle.OpportunityId.ResourceId;
            pDefaultOpportunityEntry.OpportunityId.FieldLabel = dfle.OpportunityId.FieldLabel;
            pDefaultOpportunityEntry.OpportunityId.FieldName = dfle.OpportunityId.FieldName;

            pDefaultOpportunityEntry.OpportunityId.Tag = dfle.OpportunityId.Tag;

            // ParentName comes back with its stored value; the entry-level ParentKey is returned
            // separately near the end of the try block.
            pDefaultOpportunityEntry.ParentName.Modifiable = dfle.ParentName.Modifiable;
            pDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey = dfle.ParentName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ParentName.MustBeUserKey = dfle.ParentName.MustBeUserKey;
            pDefaultOpportunityEntry.ParentName.MaximumCharacters = dfle.ParentName.MaximumCharacters;
            pDefaultOpportunityEntry.ParentName.MinimumCharacters = dfle.ParentName.MinimumCharacters;
            pDefaultOpportunityEntry.ParentName.Value = dfle.ParentName.Value;
            pDefaultOpportunityEntry.ParentName.Key = dfle.ParentName.Key;
            pDefaultOpportunityEntry.ParentName.OptionListDefined = dfle.ParentName.OptionListDefined;
            pDefaultOpportunityEntry.ParentName.OptionListExclusive = dfle.ParentName.OptionListExclusive;
            pDefaultOpportunityEntry.ParentName.Mandatory = dfle.ParentName.Mandatory;
            pDefaultOpportunityEntry.ParentName.OptionListId = dfle.ParentName.OptionListId;
            pDefaultOpportunityEntry.ParentName.ResourceId = dfle.ParentName.ResourceId;
            pDefaultOpportunityEntry.ParentName.FieldLabel = dfle.ParentName.FieldLabel;
            pDefaultOpportunityEntry.ParentName.FieldName = dfle.ParentName.FieldName;

            pDefaultOpportunityEntry.ParentName.Tag = dfle.ParentName.Tag;

            // StrategyName is returned in full even if the caller sent nothing for it, since every
            // member here is read from the saved entry.
            pDefaultOpportunityEntry.StrategyName.Modifiable = dfle.StrategyName.Modifiable;
            pDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey = dfle.StrategyName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.StrategyName.MustBeUserKey = dfle.StrategyName.MustBeUserKey;
            pDefaultOpportunityEntry.StrategyName.MaximumCharacters = dfle.StrategyName.MaximumCharacters;
            pDefaultOpportunityEntry.StrategyName.MinimumCharacters = dfle.StrategyName.MinimumCharacters;
            pDefaultOpportunityEntry.StrategyName.Value = dfle.StrategyName.Value;
            pDefaultOpportunityEntry.StrategyName.Key = dfle.StrategyName.Key;
            pDefaultOpportunityEntry.StrategyName.OptionListDefined = dfle.StrategyName.OptionListDefined;
            pDefaultOpportunityEntry.StrategyName.OptionListExclusive = dfle.StrategyName.OptionListExclusive;
            pDefaultOpportunityEntry.StrategyName.Mandatory = dfle.StrategyName.Mandatory;
            pDefaultOpportunityEntry.StrategyName.OptionListId = dfle.StrategyName.OptionListId;
            pDefaultOpportunityEntry.StrategyName.ResourceId = dfle.StrategyName.ResourceId;
            pDefaultOpportunityEntry.StrategyName.FieldLabel = dfle.StrategyName.FieldLabel;
            pDefaultOpportunityEntry.StrategyName.FieldName = dfle.StrategyName.FieldName;

            pDefaultOpportunityEntry.StrategyName.Tag = dfle.StrategyName.Tag;

            // TeamName's write-back is independent of Team's; the two blocks copy different
            // members of the saved entry.
            pDefaultOpportunityEntry.TeamName.Modifiable = dfle.TeamName.Modifiable;
            pDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey = dfle.TeamName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.TeamName.MustBeUserKey = dfle.TeamName.MustBeUserKey;
            pDefaultOpportunityEntry.TeamName.MaximumCharacters = dfle.TeamName.MaximumCharacters;
            pDefaultOpportunityEntry.TeamName.MinimumCharacters = dfle.TeamName.MinimumCharacters;
            pDefaultOpportunityEntry.TeamName.Value = dfle.TeamName.Value;
            pDefaultOpportunityEntry.TeamName.Key = dfle.TeamName.Key;
            pDefaultOpportunityEntry.TeamName.OptionListDefined = dfle.TeamName.OptionListDefined;
            pDefaultOpportunityEntry.TeamName.OptionListExclusive = dfle.TeamName.OptionListExclusive;
            pDefaultOpportunityEntry.TeamName.Mandatory = dfle.TeamName.Mandatory;
            pDefaultOpportunityEntry.TeamName.OptionListId = dfle.TeamName.OptionListId;
            pDefaultOpportunityEntry.TeamName.ResourceId = dfle.TeamName.ResourceId;
            pDefaultOpportunityEntry.TeamName.FieldLabel = dfle.TeamName.FieldLabel;
            pDefaultOpportunityEntry.TeamName.FieldName = dfle.TeamName.FieldName;

            pDefaultOpportunityEntry.TeamName.Tag = dfle.TeamName.Tag;

            // Objective's MaximumCharacters and MinimumCharacters reach the caller here; this is
            // the only place in the method where those limits appear.
            pDefaultOpportunityEntry.Objective.Modifiable = dfle.Objective.Modifiable;
            pDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey = dfle.Objective.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Objective.MustBeUserKey = dfle.Objective.MustBeUserKey;
            pDefaultOpportunityEntry.Objective.MaximumCharacters = dfle.Objective.MaximumCharacters;
            pDefaultOpportunityEntry.Objective.MinimumCharacters = dfle.Objective.MinimumCharacters;
            pDefaultOpportunityEntry.Objective.Value = dfle.Objective.Value;
            pDefaultOpportunityEntry.Objective.Key = dfle.Objective.Key;
            pDefaultOpportunityEntry.Objective.OptionListDefined = dfle.Objective.OptionListDefined;
            pDefaultOpportunityEntry.Objective.OptionListExclusive = dfle.Objective.OptionListExclusive;
            pDefaultOpportunityEntry.Objective.Mandatory = dfle.Objective.Mandatory;
            pDefaultOpportunityEntry.Objective.OptionListId = dfle.Objective.OptionListId;
            pDefaultOpportunityEntry.Objective.ResourceId = dfle.Objective.ResourceId;
            pDefaultOpportunityEntry.Objective.FieldLabel = dfle.Objective.FieldLabel;
            pDefaultOpportunityEntry.Objective.FieldName = dfle.Objective.FieldName;

            pDefaultOpportunityEntry.Objective.Tag = dfle.Objective.Tag;

            // Comment's stored value is returned even when the caller's null was skipped on the
            // way in, so the reply shows the comment the saved entry actually holds.
            pDefaultOpportunityEntry.Comment.Modifiable = dfle.Comment.Modifiable;
            pDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey = dfle.Comment.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Comment.MustBeUserKey = dfle.Comment.MustBeUserKey;
            pDefaultOpportunityEntry.Comment.MaximumCharacters = dfle.Comment.MaximumCharacters;
            pDefaultOpportunityEntry.Comment.MinimumCharacters = dfle.Comment.MinimumCharacters;
            pDefaultOpportunityEntry.Comment.Value = dfle.Comment.Value;
            pDefaultOpportunityEntry.Comment.Key = dfle.Comment.Key;
            pDefaultOpportunityEntry.Comment.OptionListDefined = dfle.Comment.OptionListDefined;
            pDefaultOpportunityEntry.Comment.OptionListExclusive = dfle.Comment.OptionListExclusive;
            pDefaultOpportunityEntry.Comment.Mandatory = dfle.Comment.Mandatory;
            pDefaultOpportunityEntry.Comment.OptionListId = dfle.Comment.OptionListId;
            pDefaultOpportunityEntry.Comment.ResourceId = dfle.Comment.ResourceId;
            pDefaultOpportunityEntry.Comment.FieldLabel = dfle.Comment.FieldLabel;
            pDefaultOpportunityEntry.Comment.FieldName = dfle.Comment.FieldName;

            pDefaultOpportunityEntry.Comment.Tag = dfle.Comment.Tag;

            // Creator's Modifiable flag is copied back first, so the caller can see whether the
            // Creator it sent passed the guard above or was dropped.
            pDefaultOpportunityEntry.Creator.Modifiable = dfle.Creator.Modifiable;
            pDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey = dfle.Creator.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Creator.MustBeUserKey = dfle.Creator.MustBeUserKey;
            pDefaultOpportunityEntry.Creator.MaximumCharacters = dfle.Creator.MaximumCharacters;
            pDefaultOpportunityEntry.Creator.MinimumCharacters = dfle.Creator.MinimumCharacters;
            pDefaultOpportunityEntry.Creator.Value = dfle.Creator.Value;
            pDefaultOpportunityEntry.Creator.Key = dfle.Creator.Key;
            pDefaultOpportunityEntry.Creator.OptionListDefined = dfle.Creator.OptionListDefined;
            pDefaultOpportunityEntry.Creator.OptionListExclusive = dfle.Creator.OptionListExclusive;
            pDefaultOpportunityEntry.Creator.Mandatory = dfle.Creator.Mandatory;
            pDefaultOpportunityEntry.Creator.OptionListId = dfle.Creator.OptionListId;
            pDefaultOpportunityEntry.Creator.ResourceId = dfle.Creator.ResourceId;
            pDefaultOpportunityEntry.Creator.FieldLabel = dfle.Creator.FieldLabel;
            pDefaultOpportunityEntry.Creator.FieldName = dfle.Creator.FieldName;

            pDefaultOpportunityEntry.Creator.Tag = dfle.Creator.Tag;

            // ModifiedBy returns the saved entry's value. When the field is not modifiable, the
            // caller's value is dropped, and this is how the caller learns the stored value.
            pDefaultOpportunityEntry.ModifiedBy.Modifiable = dfle.ModifiedBy.Modifiable;
            pDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey = dfle.ModifiedBy.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ModifiedBy.MustBeUserKey = dfle.ModifiedBy.MustBeUserKey;
            pDefaultOpportunityEntry.ModifiedBy.MaximumCharacters = dfle.ModifiedBy.MaximumCharacters;
            pDefaultOpportunityEntry.ModifiedBy.MinimumCharacters = dfle.ModifiedBy.MinimumCharacters;
            pDefaultOpportunityEntry.ModifiedBy.Value = dfle.ModifiedBy.Value;
            pDefaultOpportunityEntry.ModifiedBy.Key = dfle.ModifiedBy.Key;
            pDefaultOpportunityEntry.ModifiedBy.OptionListDefined = dfle.ModifiedBy.OptionListDefined;
            pDefaultOpportunityEntry.ModifiedBy.OptionListExclusive = dfle.ModifiedBy.OptionListExclusive;
            pDefaultOpportunityEntry.ModifiedBy.Mandatory = dfle.ModifiedBy.Mandatory;
            pDefaultOpportunityEntry.ModifiedBy.OptionListId = dfle.ModifiedBy.OptionListId;
            pDefaultOpportunityEntry.ModifiedBy.ResourceId = dfle.ModifiedBy.ResourceId;
            pDefaultOpportunityEntry.ModifiedBy.FieldLabel = dfle.ModifiedBy.FieldLabel;
            pDefaultOpportunityEntry.ModifiedBy.FieldName = dfle.ModifiedBy.FieldName;

            pDefaultOpportunityEntry.ModifiedBy.Tag = dfle.ModifiedBy.Tag;

            // CompletionComment's limits and value come back the same way as the other text
            // fields.
            pDefaultOpportunityEntry.CompletionComment.Modifiable = dfle.CompletionComment.Modifiable;
            pDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey = dfle.CompletionComment.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.CompletionComment.MustBeUserKey = dfle.CompletionComment.MustBeUserKey;
            pDefaultOpportunityEntry.CompletionComment.MaximumCharacters = dfle.CompletionComment.MaximumCharacters;
            pDefaultOpportunityEntry.CompletionComment.MinimumCharacters = dfle.CompletionComment.MinimumCharacters;
            pDefaultOpportunityEntry.CompletionComment.Value = dfle.CompletionComment.Value;
            pDefaultOpportunityEntry.CompletionComment.Key = dfle.CompletionComment.Key;
            pDefaultOpportunityEntry.CompletionComment.OptionListDefined = dfle.CompletionComment.OptionListDefined;
            pDefaultOpportunityEntry.CompletionComment.OptionListExclusive = dfle.CompletionComment.OptionListExclusive;
            pDefaultOpportunityEntry.CompletionComment.Mandatory = dfle.CompletionComment.Mandatory;
            pDefaultOpportunityEntry.CompletionComment.OptionListId = dfle.CompletionComment.OptionListId;
            pDefaultOpportunityEntry.CompletionComment.ResourceId = dfle.CompletionComment.ResourceId;
            pDefaultOpportunityEntry.CompletionComment.FieldLabel = dfle.CompletionComment.FieldLabel;
            pDefaultOpportunityEntry.CompletionComment.FieldName = dfle.CompletionComment.FieldName;

            pDefaultOpportunityEntry.CompletionComment.Tag = dfle.CompletionComment.Tag;

            // Status returns MaximumValue and MinimumValue like ContactNumber, while the separate
            // StatusName block further down returns character limits instead.
            pDefaultOpportunityEntry.Status.Modifiable = dfle.Status.Modifiable;
            pDefaultOpportunityEntry.Status.Value = dfle.Status.Value;
            pDefaultOpportunityEntry.Status.MaximumValue = dfle.Status.MaximumValue;
            pDefaultOpportunityEntry.Status.MinimumValue = dfle.Status.MinimumValue;
            pDefaultOpportunityEntry.Status.Key = dfle.Status.Key;
            pDefaultOpportunityEntry.Status.OptionListDefined = dfle.Status.OptionListDefined;
            pDefaultOpportunityEntry.Status.OptionListExclusive = dfle.Status.OptionListExclusive;
            pDefaultOpportunityEntry.Status.Mandatory = dfle.Status.Mandatory;
            pDefaultOpportunityEntry.Status.OptionListId = dfle.Status.OptionListId;
            pDefaultOpportunityEntry.Status.ResourceId = dfle.Status.ResourceId;
            pDefaultOpportunityEntry.Status.FieldLabel = dfle.Status.FieldLabel;
            pDefaultOpportunityEntry.Status.FieldName = dfle.Status.FieldName;

            pDefaultOpportunityEntry.Status.Tag = dfle.Status.Tag;

            // Reason's block matches Status's member for member, ending with Tag.
            pDefaultOpportunityEntry.Reason.Modifiable = dfle.Reason.Modifiable;
            pDefaultOpportunityEntry.Reason.Value = dfle.Reason.Value;
            pDefaultOpportunityEntry.Reason.MaximumValue = dfle.Reason.MaximumValue;
            pDefaultOpportunityEntry.Reason.MinimumValue = dfle.Reason.MinimumValue;
            pDefaultOpportunityEntry.Reason.Key = dfle.Reason.Key;
            pDefaultOpportunityEntry.Reason.OptionListDefined = dfle.Reason.OptionListDefined;
            pDefaultOpportunityEntry.Reason.OptionListExclusive = dfle.Reason.OptionListExclusive;
            pDefaultOpportunityEntry.Reason.Mandatory = dfle.Reason.Mandatory;
            pDefaultOpportunityEntry.Reason.OptionListId = dfle.Reason.OptionListId;
            pDefaultOpportunityEntry.Reason.ResourceId = dfle.Reason.ResourceId;
            pDefaultOpportunityEntry.Reason.FieldLabel = dfle.Reason.FieldLabel;
            pDefaultOpportunityEntry.Reason.FieldName = dfle.Reason.FieldName;

            pDefaultOpportunityEntry.Reason.Tag = dfle.Reason.Tag;

            // Cost and the other decimal fields return DecimalPlaces ahead of their range.
            // Example: a saved Cost reporting DecimalPlaces 2 gives the caller 2 here, and nothing
            // in this method rounds the caller's Cost to it on the way in.
            pDefaultOpportunityEntry.Cost.Modifiable = dfle.Cost.Modifiable;
            pDefaultOpportunityEntry.Cost.DecimalPlaces = dfle.Cost.DecimalPlaces;
            pDefaultOpportunityEntry.Cost.MaximumValue = dfle.Cost.MaximumValue;
            pDefaultOpportunityEntry.Cost.MinimumValue = dfle.Cost.MinimumValue;
            pDefaultOpportunityEntry.Cost.Value = dfle.Cost.Value;
            pDefaultOpportunityEntry.Cost.Key = dfle.Cost.Key;
            pDefaultOpportunityEntry.Cost.OptionListDefined = dfle.Cost.OptionListDefined;
            pDefaultOpportunityEntry.Cost.OptionListExclusive = dfle.Cost.OptionListExclusive;
            pDefaultOpportunityEntry.Cost.Mandatory = dfle.Cost.Mandatory;
            pDefaultOpportunityEntry.Cost.OptionListId = dfle.Cost.OptionListId;
            pDefaultOpportunityEntry.Cost.ResourceId = dfle.Cost.ResourceId;
            pDefaultOpportunityEntry.Cost.FieldLabel = dfle.Cost.FieldLabel;
            pDefaultOpportunityEntry.Cost.FieldName = dfle.Cost.FieldName;

            pDefaultOpportunityEntry.Cost.Tag = dfle.Cost.Tag;

            // ActualRevenue returns the same decimal members as Cost, in the same order, followed
            // by Tag.
            pDefaultOpportunityEntry.ActualRevenue.Modifiable = dfle.ActualRevenue.Modifiable;
            pDefaultOpportunityEntry.ActualRevenue.DecimalPlaces = dfle.ActualRevenue.DecimalPlaces;
            pDefaultOpportunityEntry.ActualRevenue.MaximumValue = dfle.ActualRevenue.MaximumValue;
            pDefaultOpportunityEntry.ActualRevenue.MinimumValue = dfle.ActualRevenue.MinimumValue;
            pDefaultOpportunityEntry.ActualRevenue.Value = dfle.ActualRevenue.Value;
            pDefaultOpportunityEntry.ActualRevenue.Key = dfle.ActualRevenue.Key;
            pDefaultOpportunityEntry.ActualRevenue.OptionListDefined = dfle.ActualRevenue.OptionListDefined;
            pDefaultOpportunityEntry.ActualRevenue.OptionListExclusive = dfle.ActualRevenue.OptionListExclusive;
            pDefaultOpportunityEntry.ActualRevenue.Mandatory = dfle.ActualRevenue.Mandatory;
            pDefaultOpportunityEntry.ActualRevenue.OptionListId = dfle.ActualRevenue.OptionListId;
            pDefaultOpportunityEntry.ActualRevenue.ResourceId = dfle.ActualRevenue.ResourceId;
            pDefaultOpportunityEntry.ActualRevenue.FieldLabel = dfle.ActualRevenue.FieldLabel;
            pDefaultOpportunityEntry.ActualRevenue.FieldName = dfle.ActualRevenue.FieldName;

            pDefaultOpportunityEntry.ActualRevenue.Tag = dfle.ActualRevenue.Tag;

            // ForecastRevenue's block matches ActualRevenue's member for member.
            pDefaultOpportunityEntry.ForecastRevenue.Modifiable = dfle.ForecastRevenue.Modifiable;
            pDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces = dfle.ForecastRevenue.DecimalPlaces;
            pDefaultOpportunityEntry.ForecastRevenue.MaximumValue = dfle.ForecastRevenue.MaximumValue;
            pDefaultOpportunityEntry.ForecastRevenue.MinimumValue = dfle.ForecastRevenue.MinimumValue;
            pDefaultOpportunityEntry.ForecastRevenue.Value = dfle.ForecastRevenue.Value;
            pDefaultOpportunityEntry.ForecastRevenue.Key = dfle.ForecastRevenue.Key;
            pDefaultOpportunityEntry.ForecastRevenue.OptionListDefined = dfle.ForecastRevenue.OptionListDefined;
            pDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive = dfle.ForecastRevenue.OptionListExclusive;
            pDefaultOpportunityEntry.ForecastRevenue.Mandatory = dfle.ForecastRevenue.Mandatory;
            pDefaultOpportunityEntry.ForecastRevenue.OptionListId = dfle.ForecastRevenue.OptionListId;
            pDefaultOpportunityEntry.ForecastRevenue.ResourceId = dfle.ForecastRevenue.ResourceId;
            pDefaultOpportunityEntry.ForecastRevenue.FieldLabel = dfle.ForecastRevenue.FieldLabel;
            pDefaultOpportunityEntry.ForecastRevenue.FieldName = dfle.ForecastRevenue.FieldName;

            pDefaultOpportunityEntry.ForecastRevenue.Tag = dfle.ForecastRevenue.Tag;

            // ProbabilityClosing returns Value first and Modifiable near the end, a different
            // order from the blocks above it; the same kinds of member are copied either way.
            pDefaultOpportunityEntry.ProbabilityClosing.Value = dfle.ProbabilityClosing.Value;
            pDefaultOpportunityEntry.ProbabilityClosing.MaximumValue = dfle.ProbabilityClosing.MaximumValue;
            pDefaultOpportunityEntry.ProbabilityClosing.MinimumValue = dfle.ProbabilityClosing.MinimumValue;
            pDefaultOpportunityEntry.ProbabilityClosing.Key = dfle.ProbabilityClosing.Key;
            pDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined = dfle.ProbabilityClosing.OptionListDefined;
            pDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive = dfle.ProbabilityClosing.OptionListExclusive;
            pDefaultOpportunityEntry.ProbabilityClosing.Mandatory = dfle.ProbabilityClosing.Mandatory;
            pDefaultOpportunityEntry.ProbabilityClosing.OptionListId = dfle.ProbabilityClosing.OptionListId;
            pDefaultOpportunityEntry.ProbabilityClosing.ResourceId = dfle.ProbabilityClosing.ResourceId;
            pDefaultOpportunityEntry.ProbabilityClosing.Modifiable = dfle.ProbabilityClosing.Modifiable;
            pDefaultOpportunityEntry.ProbabilityClosing.FieldLabel = dfle.ProbabilityClosing.FieldLabel;
            pDefaultOpportunityEntry.ProbabilityClosing.FieldName = dfle.ProbabilityClosing.FieldName;

            pDefaultOpportunityEntry.ProbabilityClosing.Tag = dfle.ProbabilityClosing.Tag;

            // Date fields also report NullPossible, so the caller can tell whether an empty date
            // is accepted.
            pDefaultOpportunityEntry.StartDate.NullPossible = dfle.StartDate.NullPossible;
            // All three date parts are copied back without null checks, so a part the saved entry
            // holds as null replaces whatever the caller sent for it.
            pDefaultOpportunityEntry.StartDate.TimeValue = dfle.StartDate.TimeValue;
            pDefaultOpportunityEntry.StartDate.DateValue = dfle.StartDate.DateValue;
            // Value is written back last of the three parts, the same order used when copying in.
            pDefaultOpportunityEntry.StartDate.Value = dfle.StartDate.Value;
            // The three patterns are read from static members of MxDateTime rather than from the
            // field. Every date field in the reply therefore gets the same patterns.
            pDefaultOpportunityEntry.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // MxDatePattern and MxDateTimePattern come from the same static members as the time
            // pattern, so all date fields in one reply carry identical patterns.
            pDefaultOpportunityEntry.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The date field's Key and option-list settings follow the patterns in the same order
            // as for the numeric fields.
            pDefaultOpportunityEntry.StartDate.Key = dfle.StartDate.Key;
            pDefaultOpportunityEntry.StartDate.OptionListDefined = dfle.StartDate.OptionListDefined;
            pDefaultOpportunityEntry.StartDate.OptionListExclusive = dfle.StartDate.OptionListExclusive;
            pDefaultOpportunityEntry.StartDate.Mandatory = dfle.StartDate.Mandatory;
            pDefaultOpportunityEntry.StartDate.OptionListId = dfle.StartDate.OptionListId;
            pDefaultOpportunityEntry.StartDate.ResourceId = dfle.StartDate.ResourceId;
            // Modifiable is copied back after ResourceId here, later than in the string and
            // numeric blocks above, and still carries the saved entry's flag.
            pDefaultOpportunityEntry.StartDate.Modifiable = dfle.StartDate.Modifiable;
            pDefaultOpportunityEntry.StartDate.FieldLabel = dfle.StartDate.FieldLabel;
            pDefaultOpportunityEntry.StartDate.FieldName = dfle.StartDate.FieldName;

            pDefaultOpportunityEntry.StartDate.Tag = dfle.StartDate.Tag;

            // CloseDate repeats StartDate's write-back exactly, including the patterns read from
            // MxDateTime.
            pDefaultOpportunityEntry.CloseDate.NullPossible = dfle.CloseDate.NullPossible;
            pDefaultOpportunityEntry.CloseDate.TimeValue = dfle.CloseDate.TimeValue;
            pDefaultOpportunityEntry.CloseDate.DateValue = dfle.CloseDate.DateValue;
            pDefaultOpportunityEntry.CloseDate.Value = dfle.CloseDate.Value;
            pDefaultOpportunityEntry.CloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultOpportunityEntry.CloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultOpportunityEntry.CloseDate.Key = dfle.CloseDate.Key;
            pDefaultOpportunityEntry.CloseDate.OptionListDefined = dfle.CloseDate.OptionListDefined;
            pDefaultOpportunityEntry.CloseDate.OptionListExclusive = dfle.CloseDate.OptionListExclusive;
            pDefaultOpportunityEntry.CloseDate.Mandatory = dfle.CloseDate.Mandatory;
            pDefaultOpportunityEntry.CloseDate.OptionListId = dfle.CloseDate.OptionListId;
            pDefaultOpportunityEntry.CloseDate.ResourceId = dfle.CloseDate.ResourceId;
            pDefaultOpportunityEntry.CloseDate.Modifiable = dfle.CloseDate.Modifiable;
            pDefaultOpportunityEntry.CloseDate.FieldLabel = dfle.CloseDate.FieldLabel;
            pDefaultOpportunityEntry.CloseDate.FieldName = dfle.CloseDate.FieldName;

            pDefaultOpportunityEntry.CloseDate.Tag = dfle.CloseDate.Tag;

            // EstimatedCloseDate's NullPossible comes back on its own and is not shared with
            // CloseDate.
            pDefaultOpportunityEntry.EstimatedCloseDate.NullPossible = dfle.EstimatedCloseDate.NullPossible;
            pDefaultOpportunityEntry.EstimatedCloseDate.TimeValue = dfle.EstimatedCloseDate.TimeValue;
            pDefaultOpportunityEntry.EstimatedCloseDate.DateValue = dfle.EstimatedCloseDate.DateValue;
            pDefaultOpportunityEntry.EstimatedCloseDate.Value = dfle.EstimatedCloseDate.Value;
            pDefaultOpportunityEntry.EstimatedCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultOpportunityEntry.EstimatedCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultOpportunityEntry.EstimatedCloseDate.Key = dfle.EstimatedCloseDate.Key;
            pDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined = dfle.EstimatedCloseDate.OptionListDefined;
            pDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive = dfle.EstimatedCloseDate.OptionListExclusive;
            pDefaultOpportunityEntry.EstimatedCloseDate.Mandatory = dfle.EstimatedCloseDate.Mandatory;
            pDefaultOpportunityEntry.EstimatedCloseDate.OptionListId = dfle.EstimatedCloseDate.OptionListId;
            pDefaultOpportunityEntry.EstimatedCloseDate.ResourceId = dfle.EstimatedCloseDate.ResourceId;
            pDefaultOpportunityEntry.EstimatedCloseDate.Modifiable = dfle.EstimatedCloseDate.Modifiable;
            pDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel = dfle.EstimatedCloseDate.FieldLabel;
            pDefaultOpportunityEntry.EstimatedCloseDate.FieldName = dfle.EstimatedCloseDate.FieldName;

            pDefaultOpportunityEntry.EstimatedCloseDate.Tag = dfle.EstimatedCloseDate.Tag;

            // DisplayCloseDate returns all three parts from the saved entry, whatever the caller
            // sent for them.
            pDefaultOpportunityEntry.DisplayCloseDate.NullPossible = dfle.DisplayCloseDate.NullPossible;
            pDefaultOpportunityEntry.DisplayCloseDate.TimeValue = dfle.DisplayCloseDate.TimeValue;
            pDefaultOpportunityEntry.DisplayCloseDate.DateValue = dfle.DisplayCloseDate.DateValue;
            pDefaultOpportunityEntry.DisplayCloseDate.Value = dfle.DisplayCloseDate.Value;
            pDefaultOpportunityEntry.DisplayCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultOpportunityEntry.DisplayCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultOpportunityEntry.DisplayCloseDate.Key = dfle.DisplayCloseDate.Key;
            pDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined = dfle.DisplayCloseDate.OptionListDefined;
            pDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive = dfle.DisplayCloseDate.OptionListExclusive;
            pDefaultOpportunityEntry.DisplayCloseDate.Mandatory = dfle.DisplayCloseDate.Mandatory;
            pDefaultOpportunityEntry.DisplayCloseDate.OptionListId = dfle.DisplayCloseDate.OptionListId;
            pDefaultOpportunityEntry.DisplayCloseDate.ResourceId = dfle.DisplayCloseDate.ResourceId;
            pDefaultOpportunityEntry.DisplayCloseDate.Modifiable = dfle.DisplayCloseDate.Modifiable;
            pDefaultOpportunityEntry.DisplayCloseDate.FieldLabel = dfle.DisplayCloseDate.FieldLabel;
            pDefaultOpportunityEntry.DisplayCloseDate.FieldName = dfle.DisplayCloseDate.FieldName;

            pDefaultOpportunityEntry.DisplayCloseDate.Tag = dfle.DisplayCloseDate.Tag;

            // CreationDate is reported back in full, so a caller that could not set it still
            // receives its stored parts.
            pDefaultOpportunityEntry.CreationDate.NullPossible = dfle.CreationDate.NullPossible;
            pDefaultOpportunityEntry.CreationDate.TimeValue = dfle.CreationDate.TimeValue;
            pDefaultOpportunityEntry.CreationDate.DateValue = dfle.CreationDate.DateValue;
            pDefaultOpportunityEntry.CreationDate.Value = dfle.CreationDate.Value;
            pDefaultOpportunityEntry.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultOpportunityEntry.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultOpportunityEntry.CreationDate.Key = dfle.CreationDate.Key;
            pDefaultOpportunityEntry.CreationDate.OptionListDefined = dfle.CreationDate.OptionListDefined;
            pDefaultOpportunityEntry.CreationDate.OptionListExclusive = dfle.CreationDate.OptionListExclusive;
            pDefaultOpportunityEntry.CreationDate.Mandatory = dfle.CreationDate.Mandatory;
            pDefaultOpportunityEntry.CreationDate.OptionListId = dfle.CreationDate.OptionListId;
            pDefaultOpportunityEntry.CreationDate.ResourceId = dfle.CreationDate.ResourceId;
            pDefaultOpportunityEntry.CreationDate.Modifiable = dfle.CreationDate.Modifiable;
            pDefaultOpportunityEntry.CreationDate.FieldLabel = dfle.CreationDate.FieldLabel;
            pDefaultOpportunityEntry.CreationDate.FieldName = dfle.CreationDate.FieldName;

            pDefaultOpportunityEntry.CreationDate.Tag = dfle.CreationDate.Tag;

            // LastModifyDate is the last date block. After it the string fields resume with a
            // member order that puts Modifiable near the end.
            pDefaultOpportunityEntry.LastModifyDate.NullPossible = dfle.LastModifyDate.NullPossible;
            pDefaultOpportunityEntry.LastModifyDate.TimeValue = dfle.LastModifyDate.TimeValue;
            pDefaultOpportunityEntry.LastModifyDate.DateValue = dfle.LastModifyDate.DateValue;
            pDefaultOpportunityEntry.LastModifyDate.Value = dfle.LastModifyDate.Value;
            pDefaultOpportunityEntry.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pDefaultOpportunityEntry.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pDefaultOpportunityEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDefaultOpportunityEntry.LastModifyDate.Key = dfle.LastModifyDate.Key;
            pDefaultOpportunityEntry.LastModifyDate.OptionListDefined = dfle.LastModifyDate.OptionListDefined;
            pDefaultOpportunityEntry.LastModifyDate.OptionListExclusive = dfle.LastModifyDate.OptionListExclusive;
            pDefaultOpportunityEntry.LastModifyDate.Mandatory = dfle.LastModifyDate.Mandatory;
            pDefaultOpportunityEntry.LastModifyDate.OptionListId = dfle.LastModifyDate.OptionListId;
            pDefaultOpportunityEntry.LastModifyDate.ResourceId = dfle.LastModifyDate.ResourceId;
            pDefaultOpportunityEntry.LastModifyDate.Modifiable = dfle.LastModifyDate.Modifiable;
            pDefaultOpportunityEntry.LastModifyDate.FieldLabel = dfle.LastModifyDate.FieldLabel;
            pDefaultOpportunityEntry.LastModifyDate.FieldName = dfle.LastModifyDate.FieldName;

            pDefaultOpportunityEntry.LastModifyDate.Tag = dfle.LastModifyDate.Tag;

            // Rating is a string field, so its write-back returns character limits and the
            // user-key flags rather than a range.
            pDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey = dfle.Rating.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Rating.MustBeUserKey = dfle.Rating.MustBeUserKey;
            pDefaultOpportunityEntry.Rating.MaximumCharacters = dfle.Rating.MaximumCharacters;
            pDefaultOpportunityEntry.Rating.MinimumCharacters = dfle.Rating.MinimumCharacters;
            pDefaultOpportunityEntry.Rating.Value = dfle.Rating.Value;
            pDefaultOpportunityEntry.Rating.Key = dfle.Rating.Key;
            pDefaultOpportunityEntry.Rating.OptionListDefined = dfle.Rating.OptionListDefined;
            pDefaultOpportunityEntry.Rating.OptionListExclusive = dfle.Rating.OptionListExclusive;
            pDefaultOpportunityEntry.Rating.Mandatory = dfle.Rating.Mandatory;
            pDefaultOpportunityEntry.Rating.OptionListId = dfle.Rating.OptionListId;
            pDefaultOpportunityEntry.Rating.ResourceId = dfle.Rating.ResourceId;
            pDefaultOpportunityEntry.Rating.Modifiable = dfle.Rating.Modifiable;
            pDefaultOpportunityEntry.Rating.FieldLabel = dfle.Rating.FieldLabel;
            pDefaultOpportunityEntry.Rating.FieldName = dfle.Rating.FieldName;

            pDefaultOpportunityEntry.Rating.Tag = dfle.Rating.Tag;

            // TeamLeader returns MustBeUserKey and MustBeUserOrGroupKey, read from the saved entry
            // and never compared in this method with the value the caller sent.
            pDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey = dfle.TeamLeader.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.TeamLeader.MustBeUserKey = dfle.TeamLeader.MustBeUserKey;
            pDefaultOpportunityEntry.TeamLeader.MaximumCharacters = dfle.TeamLeader.MaximumCharacters;
            pDefaultOpportunityEntry.TeamLeader.MinimumCharacters = dfle.TeamLeader.MinimumCharacters;
            pDefaultOpportunityEntry.TeamLeader.Value = dfle.TeamLeader.Value;
            pDefaultOpportunityEntry.TeamLeader.Key = dfle.TeamLeader.Key;
            pDefaultOpportunityEntry.TeamLeader.OptionListDefined = dfle.TeamLeader.OptionListDefined;
            pDefaultOpportunityEntry.TeamLeader.OptionListExclusive = dfle.TeamLeader.OptionListExclusive;
            pDefaultOpportunityEntry.TeamLeader.Mandatory = dfle.TeamLeader.Mandatory;
            pDefaultOpportunityEntry.TeamLeader.OptionListId = dfle.TeamLeader.OptionListId;
            pDefaultOpportunityEntry.TeamLeader.ResourceId = dfle.TeamLeader.ResourceId;
            pDefaultOpportunityEntry.TeamLeader.Modifiable = dfle.TeamLeader.Modifiable;
            pDefaultOpportunityEntry.TeamLeader.FieldLabel = dfle.TeamLeader.FieldLabel;
            pDefaultOpportunityEntry.TeamLeader.FieldName = dfle.TeamLeader.FieldName;

            pDefaultOpportunityEntry.TeamLeader.Tag = dfle.TeamLeader.Tag;

            // Strategy's block returns the same members as Rating's, in the same order.
            pDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey = dfle.Strategy.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Strategy.MustBeUserKey = dfle.Strategy.MustBeUserKey;
            pDefaultOpportunityEntry.Strategy.MaximumCharacters = dfle.Strategy.MaximumCharacters;
            pDefaultOpportunityEntry.Strategy.MinimumCharacters = dfle.Strategy.MinimumCharacters;
            pDefaultOpportunityEntry.Strategy.Value = dfle.Strategy.Value;
            pDefaultOpportunityEntry.Strategy.Key = dfle.Strategy.Key;
            pDefaultOpportunityEntry.Strategy.OptionListDefined = dfle.Strategy.OptionListDefined;
            pDefaultOpportunityEntry.Strategy.OptionListExclusive = dfle.Strategy.OptionListExclusive;
            pDefaultOpportunityEntry.Strategy.Mandatory = dfle.Strategy.Mandatory;
            pDefaultOpportunityEntry.Strategy.OptionListId = dfle.Strategy.OptionListId;
            pDefaultOpportunityEntry.Strategy.ResourceId = dfle.Strategy.ResourceId;
            pDefaultOpportunityEntry.Strategy.Modifiable = dfle.Strategy.Modifiable;
            pDefaultOpportunityEntry.Strategy.FieldLabel = dfle.Strategy.FieldLabel;
            pDefaultOpportunityEntry.Strategy.FieldName = dfle.Strategy.FieldName;

            pDefaultOpportunityEntry.Strategy.Tag = dfle.Strategy.Tag;

            // StatusName returns character limits, unlike the numeric Status block, which returns
            // a range.
            pDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey = dfle.StatusName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.StatusName.MustBeUserKey = dfle.StatusName.MustBeUserKey;
            pDefaultOpportunityEntry.StatusName.MaximumCharacters = dfle.StatusName.MaximumCharacters;
            pDefaultOpportunityEntry.StatusName.MinimumCharacters = dfle.StatusName.MinimumCharacters;
            pDefaultOpportunityEntry.StatusName.Value = dfle.StatusName.Value;
            pDefaultOpportunityEntry.StatusName.Key = dfle.StatusName.Key;
            pDefaultOpportunityEntry.StatusName.OptionListDefined = dfle.StatusName.OptionListDefined;
            pDefaultOpportunityEntry.StatusName.OptionListExclusive = dfle.StatusName.OptionListExclusive;
            pDefaultOpportunityEntry.StatusName.Mandatory = dfle.StatusName.Mandatory;
            pDefaultOpportunityEntry.StatusName.OptionListId = dfle.StatusName.OptionListId;
            pDefaultOpportunityEntry.StatusName.ResourceId = dfle.StatusName.ResourceId;
            pDefaultOpportunityEntry.StatusName.Modifiable = dfle.StatusName.Modifiable;
            pDefaultOpportunityEntry.StatusName.FieldLabel = dfle.StatusName.FieldLabel;
            pDefaultOpportunityEntry.StatusName.FieldName = dfle.StatusName.FieldName;

            pDefaultOpportunityEntry.StatusName.Tag = dfle.StatusName.Tag;

            // ReasonName likewise returns character limits, separate from Reason's range.
            pDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey = dfle.ReasonName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ReasonName.MustBeUserKey = dfle.ReasonName.MustBeUserKey;
            pDefaultOpportunityEntry.ReasonName.MaximumCharacters = dfle.ReasonName.MaximumCharacters;
            pDefaultOpportunityEntry.ReasonName.MinimumCharacters = dfle.ReasonName.MinimumCharacters;
            pDefaultOpportunityEntry.ReasonName.Value = dfle.ReasonName.Value;
            pDefaultOpportunityEntry.ReasonName.Key = dfle.ReasonName.Key;
            pDefaultOpportunityEntry.ReasonName.OptionListDefined = dfle.ReasonName.OptionListDefined;
            pDefaultOpportunityEntry.ReasonName.OptionListExclusive = dfle.ReasonName.OptionListExclusive;
            pDefaultOpportunityEntry.ReasonName.Mandatory = dfle.ReasonName.Mandatory;
            pDefaultOpportunityEntry.ReasonName.OptionListId = dfle.ReasonName.OptionListId;
            pDefaultOpportunityEntry.ReasonName.ResourceId = dfle.ReasonName.ResourceId;
            pDefaultOpportunityEntry.ReasonName.Modifiable = dfle.ReasonName.Modifiable;
            pDefaultOpportunityEntry.ReasonName.FieldLabel = dfle.ReasonName.FieldLabel;
            pDefaultOpportunityEntry.ReasonName.FieldName = dfle.ReasonName.FieldName;

            pDefaultOpportunityEntry.ReasonName.Tag = dfle.ReasonName.Tag;

            // ContactKey's block returns its own Key, separate from both the entry Key and
            // ContactKey's Value.
            pDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey = dfle.ContactKey.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ContactKey.MustBeUserKey = dfle.ContactKey.MustBeUserKey;
            pDefaultOpportunityEntry.ContactKey.MaximumCharacters = dfle.ContactKey.MaximumCharacters;
            pDefaultOpportunityEntry.ContactKey.MinimumCharacters = dfle.ContactKey.MinimumCharacters;
            pDefaultOpportunityEntry.ContactKey.Value = dfle.ContactKey.Value;
            pDefaultOpportunityEntry.ContactKey.Key = dfle.ContactKey.Key;
            pDefaultOpportunityEntry.ContactKey.OptionListDefined = dfle.ContactKey.OptionListDefined;
            pDefaultOpportunityEntry.ContactKey.OptionListExclusive = dfle.ContactKey.OptionListExclusive;
            pDefaultOpportunityEntry.ContactKey.Mandatory = dfle.ContactKey.Mandatory;
            pDefaultOpportunityEntry.ContactKey.OptionListId = dfle.ContactKey.OptionListId;
            pDefaultOpportunityEntry.ContactKey.ResourceId = dfle.ContactKey.ResourceId;
            pDefaultOpportunityEntry.ContactKey.Modifiable = dfle.ContactKey.Modifiable;
            pDefaultOpportunityEntry.ContactKey.FieldLabel = dfle.ContactKey.FieldLabel;
            pDefaultOpportunityEntry.ContactKey.FieldName = dfle.ContactKey.FieldName;

            pDefaultOpportunityEntry.ContactKey.Tag = dfle.ContactKey.Tag;

            // NextAction and EstimatedNextAction return character limits, matching how they were
            // copied in as strings.
            pDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey = dfle.NextAction.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.NextAction.MustBeUserKey = dfle.NextAction.MustBeUserKey;
            pDefaultOpportunityEntry.NextAction.MaximumCharacters = dfle.NextAction.MaximumCharacters;
            pDefaultOpportunityEntry.NextAction.MinimumCharacters = dfle.NextAction.MinimumCharacters;
            pDefaultOpportunityEntry.NextAction.Value = dfle.NextAction.Value;
            pDefaultOpportunityEntry.NextAction.Key = dfle.NextAction.Key;
            pDefaultOpportunityEntry.NextAction.OptionListDefined = dfle.NextAction.OptionListDefined;
            pDefaultOpportunityEntry.NextAction.OptionListExclusive = dfle.NextAction.OptionListExclusive;
            pDefaultOpportunityEntry.NextAction.Mandatory = dfle.NextAction.Mandatory;
            pDefaultOpportunityEntry.NextAction.OptionListId = dfle.NextAction.OptionListId;
            pDefaultOpportunityEntry.NextAction.ResourceId = dfle.NextAction.ResourceId;
            pDefaultOpportunityEntry.NextAction.Modifiable = dfle.NextAction.Modifiable;
            pDefaultOpportunityEntry.NextAction.FieldLabel = dfle.NextAction.FieldLabel;
            pDefaultOpportunityEntry.NextAction.FieldName = dfle.NextAction.FieldName;

            pDefaultOpportunityEntry.NextAction.Tag = dfle.NextAction.Tag;

            // EstimatedNextAction's block is independent of NextAction's; each reads its own
            // members of the saved entry.
            pDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey = dfle.EstimatedNextAction.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey = dfle.EstimatedNextAction.MustBeUserKey;
            pDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters = dfle.EstimatedNextAction.MaximumCharacters;
            pDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters = dfle.EstimatedNextAction.MinimumCharacters;
            pDefaultOpportunityEntry.EstimatedNextAction.Value = dfle.EstimatedNextAction.Value;
            pDefaultOpportunityEntry.EstimatedNextAction.Key = dfle.EstimatedNextAction.Key;
            pDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined = dfle.EstimatedNextAction.OptionListDefined;
            pDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive = dfle.EstimatedNextAction.OptionListExclusive;
            pDefaultOpportunityEntry.EstimatedNextAction.Mandatory = dfle.EstimatedNextAction.Mandatory;
            pDefaultOpportunityEntry.EstimatedNextAction.OptionListId = dfle.EstimatedNextAction.OptionListId;
            pDefaultOpportunityEntry.EstimatedNextAction.ResourceId = dfle.EstimatedNextAction.ResourceId;
            pDefaultOpportunityEntry.EstimatedNextAction.Modifiable = dfle.EstimatedNextAction.Modifiable;
            pDefaultOpportunityEntry.EstimatedNextAction.FieldLabel = dfle.EstimatedNextAction.FieldLabel;
            pDefaultOpportunityEntry.EstimatedNextAction.FieldName = dfle.EstimatedNextAction.FieldName;

            pDefaultOpportunityEntry.EstimatedNextAction.Tag = dfle.EstimatedNextAction.Tag;

            // LostTo returns the saved value, which may be the new entry's initial one if the
            // caller sent null.
            pDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey = dfle.LostTo.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.LostTo.MustBeUserKey = dfle.LostTo.MustBeUserKey;
            pDefaultOpportunityEntry.LostTo.MaximumCharacters = dfle.LostTo.MaximumCharacters;
            pDefaultOpportunityEntry.LostTo.MinimumCharacters = dfle.LostTo.MinimumCharacters;
            pDefaultOpportunityEntry.LostTo.Value = dfle.LostTo.Value;
            pDefaultOpportunityEntry.LostTo.Key = dfle.LostTo.Key;
            pDefaultOpportunityEntry.LostTo.OptionListDefined = dfle.LostTo.OptionListDefined;
            pDefaultOpportunityEntry.LostTo.OptionListExclusive = dfle.LostTo.OptionListExclusive;
            pDefaultOpportunityEntry.LostTo.Mandatory = dfle.LostTo.Mandatory;
            pDefaultOpportunityEntry.LostTo.OptionListId = dfle.LostTo.OptionListId;
            pDefaultOpportunityEntry.LostTo.ResourceId = dfle.LostTo.ResourceId;
            pDefaultOpportunityEntry.LostTo.Modifiable = dfle.LostTo.Modifiable;
            pDefaultOpportunityEntry.LostTo.FieldLabel = dfle.LostTo.FieldLabel;
            pDefaultOpportunityEntry.LostTo.FieldName = dfle.LostTo.FieldName;

            pDefaultOpportunityEntry.LostTo.Tag = dfle.LostTo.Tag;

            // ContactName is returned from the saved entry even when the caller skipped it by
            // sending null.
            pDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey = dfle.ContactName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ContactName.MustBeUserKey = dfle.ContactName.MustBeUserKey;
            pDefaultOpportunityEntry.ContactName.MaximumCharacters = dfle.ContactName.MaximumCharacters;
            pDefaultOpportunityEntry.ContactName.MinimumCharacters = dfle.ContactName.MinimumCharacters;
            pDefaultOpportunityEntry.ContactName.Value = dfle.ContactName.Value;
            pDefaultOpportunityEntry.ContactName.Key = dfle.ContactName.Key;
            pDefaultOpportunityEntry.ContactName.OptionListDefined = dfle.ContactName.OptionListDefined;
            pDefaultOpportunityEntry.ContactName.OptionListExclusive = dfle.ContactName.OptionListExclusive;
            pDefaultOpportunityEntry.ContactName.Mandatory = dfle.ContactName.Mandatory;
            pDefaultOpportunityEntry.ContactName.OptionListId = dfle.ContactName.OptionListId;
            pDefaultOpportunityEntry.ContactName.ResourceId = dfle.ContactName.ResourceId;
            pDefaultOpportunityEntry.ContactName.Modifiable = dfle.ContactName.Modifiable;
            pDefaultOpportunityEntry.ContactName.FieldLabel = dfle.ContactName.FieldLabel;
            pDefaultOpportunityEntry.ContactName.FieldName = dfle.ContactName.FieldName;

            pDefaultOpportunityEntry.ContactName.Tag = dfle.ContactName.Tag;

            // Team returns the saved entry's Team, independent of the TeamName and TeamLeader
            // blocks.
            pDefaultOpportunityEntry.Team.MustBeUserOrGroupKey = dfle.Team.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.Team.MustBeUserKey = dfle.Team.MustBeUserKey;
            pDefaultOpportunityEntry.Team.MaximumCharacters = dfle.Team.MaximumCharacters;
            pDefaultOpportunityEntry.Team.MinimumCharacters = dfle.Team.MinimumCharacters;
            pDefaultOpportunityEntry.Team.Value = dfle.Team.Value;
            pDefaultOpportunityEntry.Team.Key = dfle.Team.Key;
            pDefaultOpportunityEntry.Team.OptionListDefined = dfle.Team.OptionListDefined;
            pDefaultOpportunityEntry.Team.OptionListExclusive = dfle.Team.OptionListExclusive;
            pDefaultOpportunityEntry.Team.Mandatory = dfle.Team.Mandatory;
            pDefaultOpportunityEntry.Team.OptionListId = dfle.Team.OptionListId;
            pDefaultOpportunityEntry.Team.ResourceId = dfle.Team.ResourceId;
            pDefaultOpportunityEntry.Team.Modifiable = dfle.Team.Modifiable;
            pDefaultOpportunityEntry.Team.FieldLabel = dfle.Team.FieldLabel;
            pDefaultOpportunityEntry.Team.FieldName = dfle.Team.FieldName;

            pDefaultOpportunityEntry.Team.Tag = dfle.Team.Tag;

            // RevenueCurrencyKey returns as a string field with character limits, between revenue
            // blocks that return decimal settings.
            pDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey = dfle.RevenueCurrencyKey.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey = dfle.RevenueCurrencyKey.MustBeUserKey;
            pDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters = dfle.RevenueCurrencyKey.MaximumCharacters;
            pDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters = dfle.RevenueCurrencyKey.MinimumCharacters;
            pDefaultOpportunityEntry.RevenueCurrencyKey.Value = dfle.RevenueCurrencyKey.Value;
            pDefaultOpportunityEntry.RevenueCurrencyKey.Key = dfle.RevenueCurrencyKey.Key;
            pDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined = dfle.RevenueCurrencyKey.OptionListDefined;
            pDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive = dfle.RevenueCurrencyKey.OptionListExclusive;
            pDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory = dfle.RevenueCurrencyKey.Mandatory;
            pDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId = dfle.RevenueCurrencyKey.OptionListId;
            pDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId = dfle.RevenueCurrencyKey.ResourceId;
            pDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable = dfle.RevenueCurrencyKey.Modifiable;
            pDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel = dfle.RevenueCurrencyKey.FieldLabel;
            pDefaultOpportunityEntry.RevenueCurrencyKey.FieldName = dfle.RevenueCurrencyKey.FieldName;

            pDefaultOpportunityEntry.RevenueCurrencyKey.Tag = dfle.RevenueCurrencyKey.Tag;

            // CorporateActualRevenue returns Modifiable first, as Cost does, while
            // CorporateForecastRevenue below returns it near the end; both copy the same set of
            // members.
            pDefaultOpportunityEntry.CorporateActualRevenue.Modifiable = dfle.CorporateActualRevenue.Modifiable;
            pDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces = dfle.CorporateActualRevenue.DecimalPlaces;
            pDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue = dfle.CorporateActualRevenue.MaximumValue;
            pDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue = dfle.CorporateActualRevenue.MinimumValue;
            pDefaultOpportunityEntry.CorporateActualRevenue.Value = dfle.CorporateActualRevenue.Value;
            pDefaultOpportunityEntry.CorporateActualRevenue.Key = dfle.CorporateActualRevenue.Key;
            pDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined = dfle.CorporateActualRevenue.OptionListDefined;
            pDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive = dfle.CorporateActualRevenue.OptionListExclusive;
            pDefaultOpportunityEntry.CorporateActualRevenue.Mandatory = dfle.CorporateActualRevenue.Mandatory;
            pDefaultOpportunityEntry.CorporateActualRevenue.OptionListId = dfle.CorporateActualRevenue.OptionListId;
            pDefaultOpportunityEntry.CorporateActualRevenue.ResourceId = dfle.CorporateActualRevenue.ResourceId;
            pDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel = dfle.CorporateActualRevenue.FieldLabel;
            pDefaultOpportunityEntry.CorporateActualRevenue.FieldName = dfle.CorporateActualRevenue.FieldName;

            pDefaultOpportunityEntry.CorporateActualRevenue.Tag = dfle.CorporateActualRevenue.Tag;

            // CorporateForecastRevenue returns DecimalPlaces, range and value from the saved
            // entry, with its Modifiable flag later in the block.
            pDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces = dfle.CorporateForecastRevenue.DecimalPlaces;
            pDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue = dfle.CorporateForecastRevenue.MaximumValue;
            pDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue = dfle.CorporateForecastRevenue.MinimumValue;
            pDefaultOpportunityEntry.CorporateForecastRevenue.Value = dfle.CorporateForecastRevenue.Value;
            pDefaultOpportunityEntry.CorporateForecastRevenue.Key = dfle.CorporateForecastRevenue.Key;
            pDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined = dfle.CorporateForecastRevenue.OptionListDefined;
            pDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive = dfle.CorporateForecastRevenue.OptionListExclusive;
            pDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory = dfle.CorporateForecastRevenue.Mandatory;
            pDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId = dfle.CorporateForecastRevenue.OptionListId;
            pDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId = dfle.CorporateForecastRevenue.ResourceId;
            pDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable = dfle.CorporateForecastRevenue.Modifiable;
            pDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel = dfle.CorporateForecastRevenue.FieldLabel;
            pDefaultOpportunityEntry.CorporateForecastRevenue.FieldName = dfle.CorporateForecastRevenue.FieldName;

            pDefaultOpportunityEntry.CorporateForecastRevenue.Tag = dfle.CorporateForecastRevenue.Tag;

            // CompetitorAssigned and PartnerAssigned return as string fields, each with its own
            // limits and flags.
            pDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey = dfle.CompetitorAssigned.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey = dfle.CompetitorAssigned.MustBeUserKey;
            pDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters = dfle.CompetitorAssigned.MaximumCharacters;
            pDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters = dfle.CompetitorAssigned.MinimumCharacters;
            pDefaultOpportunityEntry.CompetitorAssigned.Value = dfle.CompetitorAssigned.Value;
            pDefaultOpportunityEntry.CompetitorAssigned.Key = dfle.CompetitorAssigned.Key;
            pDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined = dfle.CompetitorAssigned.OptionListDefined;
            pDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive = dfle.CompetitorAssigned.OptionListExclusive;
            pDefaultOpportunityEntry.CompetitorAssigned.Mandatory = dfle.CompetitorAssigned.Mandatory;
            pDefaultOpportunityEntry.CompetitorAssigned.OptionListId = dfle.CompetitorAssigned.OptionListId;
            pDefaultOpportunityEntry.CompetitorAssigned.ResourceId = dfle.CompetitorAssigned.ResourceId;
            pDefaultOpportunityEntry.CompetitorAssigned.Modifiable = dfle.CompetitorAssigned.Modifiable;
            pDefaultOpportunityEntry.CompetitorAssigned.FieldLabel = dfle.CompetitorAssigned.FieldLabel;
            pDefaultOpportunityEntry.CompetitorAssigned.FieldName = dfle.CompetitorAssigned.FieldName;

            pDefaultOpportunityEntry.CompetitorAssigned.Tag = dfle.CompetitorAssigned.Tag;

            // PartnerAssigned's block matches CompetitorAssigned's member for member.
            pDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey = dfle.PartnerAssigned.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey = dfle.PartnerAssigned.MustBeUserKey;
            pDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters = dfle.PartnerAssigned.MaximumCharacters;
            pDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters = dfle.PartnerAssigned.MinimumCharacters;
            pDefaultOpportunityEntry.PartnerAssigned.Value = dfle.PartnerAssigned.Value;
            pDefaultOpportunityEntry.PartnerAssigned.Key = dfle.PartnerAssigned.Key;
            pDefaultOpportunityEntry.PartnerAssigned.OptionListDefined = dfle.PartnerAssigned.OptionListDefined;
            pDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive = dfle.PartnerAssigned.OptionListExclusive;
            pDefaultOpportunityEntry.PartnerAssigned.Mandatory = dfle.PartnerAssigned.Mandatory;
            pDefaultOpportunityEntry.PartnerAssigned.OptionListId = dfle.PartnerAssigned.OptionListId;
            pDefaultOpportunityEntry.PartnerAssigned.ResourceId = dfle.PartnerAssigned.ResourceId;
            pDefaultOpportunityEntry.PartnerAssigned.Modifiable = dfle.PartnerAssigned.Modifiable;
            pDefaultOpportunityEntry.PartnerAssigned.FieldLabel = dfle.PartnerAssigned.FieldLabel;
            pDefaultOpportunityEntry.PartnerAssigned.FieldName = dfle.PartnerAssigned.FieldName;

            pDefaultOpportunityEntry.PartnerAssigned.Tag = dfle.PartnerAssigned.Tag;

            // Category returns a numeric range, while CategoryName below returns character limits;
            // the two blocks read different members of the saved entry.
            pDefaultOpportunityEntry.Category.Value = dfle.Category.Value;
            pDefaultOpportunityEntry.Category.MaximumValue = dfle.Category.MaximumValue;
            pDefaultOpportunityEntry.Category.MinimumValue = dfle.Category.MinimumValue;
            pDefaultOpportunityEntry.Category.Key = dfle.Category.Key;
            pDefaultOpportunityEntry.Category.OptionListDefined = dfle.Category.OptionListDefined;
            pDefaultOpportunityEntry.Category.OptionListExclusive = dfle.Category.OptionListExclusive;
            pDefaultOpportunityEntry.Category.Mandatory = dfle.Category.Mandatory;
            pDefaultOpportunityEntry.Category.OptionListId = dfle.Category.OptionListId;
            pDefaultOpportunityEntry.Category.ResourceId = dfle.Category.ResourceId;
            pDefaultOpportunityEntry.Category.Modifiable = dfle.Category.Modifiable;
            pDefaultOpportunityEntry.Category.FieldLabel = dfle.Category.FieldLabel;
            pDefaultOpportunityEntry.Category.FieldName = dfle.Category.FieldName;

            pDefaultOpportunityEntry.Category.Tag = dfle.Category.Tag;

            // Product's block matches Category's member for member.
            pDefaultOpportunityEntry.Product.Value = dfle.Product.Value;
            pDefaultOpportunityEntry.Product.MaximumValue = dfle.Product.MaximumValue;
            pDefaultOpportunityEntry.Product.MinimumValue = dfle.Product.MinimumValue;
            pDefaultOpportunityEntry.Product.Key = dfle.Product.Key;
            pDefaultOpportunityEntry.Product.OptionListDefined = dfle.Product.OptionListDefined;
            pDefaultOpportunityEntry.Product.OptionListExclusive = dfle.Product.OptionListExclusive;
            pDefaultOpportunityEntry.Product.Mandatory = dfle.Product.Mandatory;
            pDefaultOpportunityEntry.Product.OptionListId = dfle.Product.OptionListId;
            pDefaultOpportunityEntry.Product.ResourceId = dfle.Product.ResourceId;
            pDefaultOpportunityEntry.Product.Modifiable = dfle.Product.Modifiable;
            pDefaultOpportunityEntry.Product.FieldLabel = dfle.Product.FieldLabel;
            pDefaultOpportunityEntry.Product.FieldName = dfle.Product.FieldName;

            pDefaultOpportunityEntry.Product.Tag = dfle.Product.Tag;

            // ProductName returns the stored name even if the caller sent null for it.
            pDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey = dfle.ProductName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.ProductName.MustBeUserKey = dfle.ProductName.MustBeUserKey;
            pDefaultOpportunityEntry.ProductName.MaximumCharacters = dfle.ProductName.MaximumCharacters;
            pDefaultOpportunityEntry.ProductName.MinimumCharacters = dfle.ProductName.MinimumCharacters;
            pDefaultOpportunityEntry.ProductName.Value = dfle.ProductName.Value;
            pDefaultOpportunityEntry.ProductName.Key = dfle.ProductName.Key;
            pDefaultOpportunityEntry.ProductName.OptionListDefined = dfle.ProductName.OptionListDefined;
            pDefaultOpportunityEntry.ProductName.OptionListExclusive = dfle.ProductName.OptionListExclusive;
            pDefaultOpportunityEntry.ProductName.Mandatory = dfle.ProductName.Mandatory;
            pDefaultOpportunityEntry.ProductName.OptionListId = dfle.ProductName.OptionListId;
            pDefaultOpportunityEntry.ProductName.ResourceId = dfle.ProductName.ResourceId;
            pDefaultOpportunityEntry.ProductName.Modifiable = dfle.ProductName.Modifiable;
            pDefaultOpportunityEntry.ProductName.FieldLabel = dfle.ProductName.FieldLabel;
            pDefaultOpportunityEntry.ProductName.FieldName = dfle.ProductName.FieldName;

            pDefaultOpportunityEntry.ProductName.Tag = dfle.ProductName.Tag;

            // CategoryName's block matches ProductName's member for member.
            pDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey = dfle.CategoryName.MustBeUserOrGroupKey;
            pDefaultOpportunityEntry.CategoryName.MustBeUserKey = dfle.CategoryName.MustBeUserKey;
            pDefaultOpportunityEntry.CategoryName.MaximumCharacters = dfle.CategoryName.MaximumCharacters;
            pDefaultOpportunityEntry.CategoryName.MinimumCharacters = dfle.CategoryName.MinimumCharacters;
            pDefaultOpportunityEntry.CategoryName.Value = dfle.CategoryName.Value;
            pDefaultOpportunityEntry.CategoryName.Key = dfle.CategoryName.Key;
            pDefaultOpportunityEntry.CategoryName.OptionListDefined = dfle.CategoryName.OptionListDefined;
            pDefaultOpportunityEntry.CategoryName.OptionListExclusive = dfle.CategoryName.OptionListExclusive;
            pDefaultOpportunityEntry.CategoryName.Mandatory = dfle.CategoryName.Mandatory;
            pDefaultOpportunityEntry.CategoryName.OptionListId = dfle.CategoryName.OptionListId;
            pDefaultOpportunityEntry.CategoryName.ResourceId = dfle.CategoryName.ResourceId;
            pDefaultOpportunityEntry.CategoryName.Modifiable = dfle.CategoryName.Modifiable;
            pDefaultOpportunityEntry.CategoryName.FieldLabel = dfle.CategoryName.FieldLabel;
            pDefaultOpportunityEntry.CategoryName.FieldName = dfle.CategoryName.FieldName;

            pDefaultOpportunityEntry.CategoryName.Tag = dfle.CategoryName.Tag;

            // NotifyFlag is the last field block and returns a range and value like the other
            // numeric fields.
            pDefaultOpportunityEntry.NotifyFlag.Value = dfle.NotifyFlag.Value;
            pDefaultOpportunityEntry.NotifyFlag.MaximumValue = dfle.NotifyFlag.MaximumValue;
            pDefaultOpportunityEntry.NotifyFlag.MinimumValue = dfle.NotifyFlag.MinimumValue;
            pDefaultOpportunityEntry.NotifyFlag.Key = dfle.NotifyFlag.Key;
            pDefaultOpportunityEntry.NotifyFlag.OptionListDefined = dfle.NotifyFlag.OptionListDefined;
            pDefaultOpportunityEntry.NotifyFlag.OptionListExclusive = dfle.NotifyFlag.OptionListExclusive;
            pDefaultOpportunityEntry.NotifyFlag.Mandatory = dfle.NotifyFlag.Mandatory;
            pDefaultOpportunityEntry.NotifyFlag.OptionListId = dfle.NotifyFlag.OptionListId;
            pDefaultOpportunityEntry.NotifyFlag.ResourceId = dfle.NotifyFlag.ResourceId;
            pDefaultOpportunityEntry.NotifyFlag.Modifiable = dfle.NotifyFlag.Modifiable;
            pDefaultOpportunityEntry.NotifyFlag.FieldLabel = dfle.NotifyFlag.FieldLabel;
            pDefaultOpportunityEntry.NotifyFlag.FieldName = dfle.NotifyFlag.FieldName;

            pDefaultOpportunityEntry.NotifyFlag.Tag = dfle.NotifyFlag.Tag;

            // MonitoringUsers is returned from the saved entry, so a list sent as null comes back
            // as whatever the saved entry holds after the save.
            pDefaultOpportunityEntry.MonitoringUsers = dfle.MonitoringUsers;
            // ParentKey is only written back and is never read from the caller's entry.
            pDefaultOpportunityEntry.ParentKey = dfle.ParentKey;
            // OwnerAddressBook is copied back with no null check, so if the saved entry holds
            // null, that null replaces the caller's value.
            pDefaultOpportunityEntry.OwnerAddressBook = dfle.OwnerAddressBook;
            // The key is returned last and holds whatever key the saved entry carries after
            // SetDefaultOpportunityEntry.
            pDefaultOpportunityEntry.Key = dfle.Key;
        }
        catch (MxException mxEx)
        {
            // Only MxException is turned into an ErrorMessage here. On this path the ref entry is
            // left as the caller sent it.
            bSuccess = false;
            // A new ErrorMessage is created only on this path, so errMsg stays null whenever the
            // method returns true.
            errMsg = new ErrorMessage();
            // Only Detail and Message are set on the new ErrorMessage, both taken from the caught
            // exception.
            errMsg.Detail = mxEx.ErrorDetail;
            // Message is taken from the exception's ErrorMessage member, not from its Message
            // property.
            errMsg.Message = mxEx.ErrorMessage;
        }

        // Together with errMsg, the return value is the caller's success signal: true after a full
        // save and write-back, false after a caught MxException.
        return bSuccess;
    }
}
