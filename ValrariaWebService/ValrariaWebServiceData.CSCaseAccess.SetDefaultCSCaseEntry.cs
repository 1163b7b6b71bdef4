/*
 * Saves a user's default values for new customer-service cases through
 * CSCaseAccess.SetDefaultCSCaseEntry and returns the stored entry to the caller. The caller's
 * DefaultCSCaseEntry is merged into a fresh library entry. A non-empty key re-targets that entry,
 * and each field's value and tag are taken only when the field reports itself as modifiable, with
 * text and date values further skipped when null. The merged entry and sUserKey go to the data
 * layer unchanged. Afterwards every field's settings and values, plus the entry-level members, are
 * copied back into the ref argument. An MxException from any step becomes a false return with
 * errMsg set, and other exceptions escape.
 */
using Valraria.Data;
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// Stores a user's default values for new customer-service cases. It copies the caller's
	/// editable values and tags into a fresh library entry, saves that entry, then writes every
	/// field's settings and values back into the by-ref argument. Returns true on success. On an
	/// MxException it returns false and fills errMsg. Any other exception type is not caught here
	/// and propagates to the SOAP layer.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessSetDefaultCSCaseEntry(string sLoginString,ref DefaultCSCaseEntry pDefaultCSCaseEntry,string sUserKey,out ErrorMessage errMsg)
	{
		// Starts out true and is cleared only in the MxException handler. Any path that completes
		// the try block therefore reports success.
		bool methodResult = true;
		// An out parameter has to be assigned before the method returns. It stays null on success,
		// so callers can treat a non-null errMsg as the failure signal.
		errMsg = null;

	   // The try spans everything from getting the address book master to the last copy-back line.
	   // The handler below is the only place a failure is turned into errMsg.
	   try
	   {
		   // A new CSCaseAccess is created from the login string on every call. Nothing from an
		   // earlier request is reused here.
		   AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		   // The login string is handed on as it stands. If it is rejected, the resulting
		   // MxException is reported through errMsg instead of escaping.
		   CSCaseAccess csCaseAccessObj = addressBookMaster.CreateCSCaseAccess(sLoginString);
		   // Field labels are not filled in here. The FieldLabel values copied back later come
		   // from whatever the entry holds after the save.
		   csCaseAccessObj.PopulateFieldLabels = false; 
		   // The copy goes into a new library-side entry rather than the caller's object. Its
		   // Modifiable flags decide which incoming fields are accepted at all.
		   Valraria.Data.DefaultCSCaseEntry defaultCSCaseEntry = new Valraria.Data.DefaultCSCaseEntry();
		   // An empty or null key leaves the new entry's own key untouched. Only a non-empty
		   // caller key re-targets it.
		   if (pDefaultCSCaseEntry.Key != null && pDefaultCSCaseEntry.Key.Length > 0)
		   {
               //reset the key.
               defaultCSCaseEntry.ResetKey(pDefaultCSCaseEntry.Key);
			   
		   }
            //Set values and tags for mutable fields.
            if (defaultCSCaseEntry.CaseNumber.Modifiable)
            {
			   // For string-like fields, a null incoming value keeps the entry's own default,
			   // while the tag is still copied. An empty string is not null, so it does overwrite
			   // the default.
			   if (pDefaultCSCaseEntry.CaseNumber.Value != null)
			   {
                   // The value is only assigned when the field reports itself as modifiable. Input
                   // for read-only fields is dropped without any error.
                   defaultCSCaseEntry.CaseNumber.Value = pDefaultCSCaseEntry.CaseNumber.Value;
			   }
			   // Tags are copied even when the incoming value was null and skipped.
			   defaultCSCaseEntry.CaseNumber.Tag = pDefaultCSCaseEntry.CaseNumber.Tag;
            } 
            // Numeric-style fields such as this one are copied without a null check. Whatever the
            // caller sends, including a default zero, replaces the entry's value.
            if (defaultCSCaseEntry.RecordId.Modifiable)
            {
               // There is no null guard here, unlike the text fields around it.
               defaultCSCaseEntry.RecordId.Value = pDefaultCSCaseEntry.RecordId.Value;
			   defaultCSCaseEntry.RecordId.Tag = pDefaultCSCaseEntry.RecordId.Tag;
            } 
            // The same pattern as CaseNumber: a null value is skipped and the tag is always
            // copied.
            if (defaultCSCaseEntry.CaseId.Modifiable)
            {
			   if (pDefaultCSCaseEntry.CaseId.Value != null)
			   {
                   // CaseId follows the same null-only rule, so an empty string does replace the
                   // default. ArticleAccessInsert in this class skips empty strings as well as
                   // null, so the two methods treat an empty value differently.
                   defaultCSCaseEntry.CaseId.Value = pDefaultCSCaseEntry.CaseId.Value;
			   }
			   defaultCSCaseEntry.CaseId.Tag = pDefaultCSCaseEntry.CaseId.Tag;
            } 
            // The null-value guard applies to this field too.
            if (defaultCSCaseEntry.ClientId.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ClientId.Value != null)
			   {
                   // A ClientId sent as an empty string is assigned as empty, while one sent as
                   // null keeps the new entry's value.
                   defaultCSCaseEntry.ClientId.Value = pDefaultCSCaseEntry.ClientId.Value;
			   }
			   defaultCSCaseEntry.ClientId.Tag = pDefaultCSCaseEntry.ClientId.Tag;
            } 
            // This field is copied with no null check, like RecordId.
            if (defaultCSCaseEntry.ClientNumber.Modifiable)
            {
               // An unset incoming number overwrites the entry's default here.
               defaultCSCaseEntry.ClientNumber.Value = pDefaultCSCaseEntry.ClientNumber.Value;
			   // As everywhere in this list, the tag is copied only inside the Modifiable check.
			   // For a read-only field, both the value and the tag the caller sent are dropped.
			   defaultCSCaseEntry.ClientNumber.Tag = pDefaultCSCaseEntry.ClientNumber.Tag;
            } 
            // This field's incoming value is only taken when it is non-null.
            if (defaultCSCaseEntry.ContactKey.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ContactKey.Value != null)
			   {
                   // ContactKey and the ContactName field further down are copied independently,
                   // and sending one does not set the other in this method.
                   defaultCSCaseEntry.ContactKey.Value = pDefaultCSCaseEntry.ContactKey.Value;
			   }
			   defaultCSCaseEntry.ContactKey.Tag = pDefaultCSCaseEntry.ContactKey.Tag;
            } 
            // This field is copied without a null guard.
            if (defaultCSCaseEntry.Status.Modifiable)
            {
               // Status is copied as sent, while StatusName near the end of the list uses the
               // null-only rule. This method does not keep the two in step.
               defaultCSCaseEntry.Status.Value = pDefaultCSCaseEntry.Status.Value;
			   defaultCSCaseEntry.Status.Tag = pDefaultCSCaseEntry.Status.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.Description.Modifiable)
            {
			   if (pDefaultCSCaseEntry.Description.Value != null)
			   {
                   // Description uses the null-only rule, so a caller can replace the default
                   // description with an empty one by sending an empty string.
                   defaultCSCaseEntry.Description.Value = pDefaultCSCaseEntry.Description.Value;
			   }
			   defaultCSCaseEntry.Description.Tag = pDefaultCSCaseEntry.Description.Tag;
            } 
            // This field is copied with no null check, as the other numeric fields are.
            if (defaultCSCaseEntry.Fee.Modifiable)
            {
               // Fee is copied without rounding to its DecimalPlaces, and the value goes to the
               // data layer exactly as sent.
               defaultCSCaseEntry.Fee.Value = pDefaultCSCaseEntry.Fee.Value;
			   defaultCSCaseEntry.Fee.Tag = pDefaultCSCaseEntry.Fee.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.CaseOwner.Modifiable)
            {
			   if (pDefaultCSCaseEntry.CaseOwner.Value != null)
			   {
                   // CaseOwner, Creator, ModifiedBy, AssignedTo and ResolvedBy all take the text
                   // only when non-null. Nothing here checks the value against the MustBeUserKey
                   // or MustBeUserOrGroupKey rules returned later.
                   defaultCSCaseEntry.CaseOwner.Value = pDefaultCSCaseEntry.CaseOwner.Value;
			   }
			   defaultCSCaseEntry.CaseOwner.Tag = pDefaultCSCaseEntry.CaseOwner.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.Creator.Modifiable)
            {
			   if (pDefaultCSCaseEntry.Creator.Value != null)
			   {
                   defaultCSCaseEntry.Creator.Value = pDefaultCSCaseEntry.Creator.Value;
			   }
			   defaultCSCaseEntry.Creator.Tag = pDefaultCSCaseEntry.Creator.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.ModifiedBy.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ModifiedBy.Value != null)
			   {
                   defaultCSCaseEntry.ModifiedBy.Value = pDefaultCSCaseEntry.ModifiedBy.Value;
			   }
			   defaultCSCaseEntry.ModifiedBy.Tag = pDefaultCSCaseEntry.ModifiedBy.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.AssignedTo.Modifiable)
            {
			   if (pDefaultCSCaseEntry.AssignedTo.Value != null)
			   {
                   defaultCSCaseEntry.AssignedTo.Value = pDefaultCSCaseEntry.AssignedTo.Value;
			   }
			   defaultCSCaseEntry.AssignedTo.Tag = pDefaultCSCaseEntry.AssignedTo.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.ResolvedBy.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ResolvedBy.Value != null)
			   {
                   defaultCSCaseEntry.ResolvedBy.Value = pDefaultCSCaseEntry.ResolvedBy.Value;
			   }
			   defaultCSCaseEntry.ResolvedBy.Tag = pDefaultCSCaseEntry.ResolvedBy.Tag;
            } 
            // The three parts of a date field are each copied only when non-null. A caller can
            // therefore send just a date or just a time and keep the other part from the default.
            if (defaultCSCaseEntry.DeadlineDate.Modifiable)
            {
			   // The time part is copied first, then the date part, then the combined value. When
			   // Value is also supplied it is assigned last, so the final state follows whatever
			   // the entry does on that last assignment.
			   if (pDefaultCSCaseEntry.DeadlineDate.TimeValue != null)
			   {
                   // Each date part is tested on its own, so any mix of the three can be sent.
                   defaultCSCaseEntry.DeadlineDate.TimeValue = pDefaultCSCaseEntry.DeadlineDate.TimeValue;
			   }
			   if (pDefaultCSCaseEntry.DeadlineDate.DateValue != null)
			   {
                   defaultCSCaseEntry.DeadlineDate.DateValue = pDefaultCSCaseEntry.DeadlineDate.DateValue;
			   }
			   if (pDefaultCSCaseEntry.DeadlineDate.Value != null)
			   {
                   defaultCSCaseEntry.DeadlineDate.Value = pDefaultCSCaseEntry.DeadlineDate.Value;
			   }
			   // The tag is copied even when all three date parts were null, so a caller can send
			   // a tag alone for a date field.
			   defaultCSCaseEntry.DeadlineDate.Tag = pDefaultCSCaseEntry.DeadlineDate.Tag;
            } 
            // The date handling is the same as for DeadlineDate.
            if (defaultCSCaseEntry.CreationDate.Modifiable)
            {
			   if (pDefaultCSCaseEntry.CreationDate.TimeValue != null)
			   {
                   defaultCSCaseEntry.CreationDate.TimeValue = pDefaultCSCaseEntry.CreationDate.TimeValue;
			   }
			   if (pDefaultCSCaseEntry.CreationDate.DateValue != null)
			   {
                   defaultCSCaseEntry.CreationDate.DateValue = pDefaultCSCaseEntry.CreationDate.DateValue;
			   }
			   if (pDefaultCSCaseEntry.CreationDate.Value != null)
			   {
                   // Example: with TimeValue and DateValue null and Value set, only the combined
                   // value is assigned here. The separate time and date parts are not touched by
                   // this method.
                   defaultCSCaseEntry.CreationDate.Value = pDefaultCSCaseEntry.CreationDate.Value;
			   }
			   defaultCSCaseEntry.CreationDate.Tag = pDefaultCSCaseEntry.CreationDate.Tag;
            } 
            // The date handling is the same as for DeadlineDate.
            if (defaultCSCaseEntry.LastModifyDate.Modifiable)
            {
			   if (pDefaultCSCaseEntry.LastModifyDate.TimeValue != null)
			   {
                   defaultCSCaseEntry.LastModifyDate.TimeValue = pDefaultCSCaseEntry.LastModifyDate.TimeValue;
			   }
			   if (pDefaultCSCaseEntry.LastModifyDate.DateValue != null)
			   {
                   defaultCSCaseEntry.LastModifyDate.DateValue = pDefaultCSCaseEntry.LastModifyDate.DateValue;
			   }
			   if (pDefaultCSCaseEntry.LastModifyDate.Value != null)
			   {
                   defaultCSCaseEntry.LastModifyDate.Value = pDefaultCSCaseEntry.LastModifyDate.Value;
			   }
			   defaultCSCaseEntry.LastModifyDate.Tag = pDefaultCSCaseEntry.LastModifyDate.Tag;
            } 
            // The date handling is the same as for DeadlineDate.
            if (defaultCSCaseEntry.ResolvedDate.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ResolvedDate.TimeValue != null)
			   {
                   defaultCSCaseEntry.ResolvedDate.TimeValue = pDefaultCSCaseEntry.ResolvedDate.TimeValue;
			   }
			   if (pDefaultCSCaseEntry.ResolvedDate.DateValue != null)
			   {
                   defaultCSCaseEntry.ResolvedDate.DateValue = pDefaultCSCaseEntry.ResolvedDate.DateValue;
			   }
			   if (pDefaultCSCaseEntry.ResolvedDate.Value != null)
			   {
                   defaultCSCaseEntry.ResolvedDate.Value = pDefaultCSCaseEntry.ResolvedDate.Value;
			   }
			   defaultCSCaseEntry.ResolvedDate.Tag = pDefaultCSCaseEntry.ResolvedDate.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.SolutionId.Modifiable)
            {
			   if (pDefaultCSCaseEntry.SolutionId.Value != null)
			   {
                   defaultCSCaseEntry.SolutionId.Value = pDefaultCSCaseEntry.SolutionId.Value;
			   }
			   // SolutionId skips a null, but SolutionNumber just below is always overwritten when
			   // modifiable, so the two can end up coming from different sources.
			   defaultCSCaseEntry.SolutionId.Tag = pDefaultCSCaseEntry.SolutionId.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.SolutionNumber.Modifiable)
            {
               defaultCSCaseEntry.SolutionNumber.Value = pDefaultCSCaseEntry.SolutionNumber.Value;
			   defaultCSCaseEntry.SolutionNumber.Tag = pDefaultCSCaseEntry.SolutionNumber.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.Subject.Modifiable)
            {
			   // Subject and ArticleNumber take the text when non-null, and an empty string is
			   // assigned as empty.
			   if (pDefaultCSCaseEntry.Subject.Value != null)
			   {
                   defaultCSCaseEntry.Subject.Value = pDefaultCSCaseEntry.Subject.Value;
			   }
			   defaultCSCaseEntry.Subject.Tag = pDefaultCSCaseEntry.Subject.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.ArticleNumber.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ArticleNumber.Value != null)
			   {
                   defaultCSCaseEntry.ArticleNumber.Value = pDefaultCSCaseEntry.ArticleNumber.Value;
			   }
			   defaultCSCaseEntry.ArticleNumber.Tag = pDefaultCSCaseEntry.ArticleNumber.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.NotifyFlag.Modifiable)
            {
               // NotifyFlag is copied as sent. No check against its MinimumValue or MaximumValue
               // happens in this method.
               defaultCSCaseEntry.NotifyFlag.Value = pDefaultCSCaseEntry.NotifyFlag.Value;
			   defaultCSCaseEntry.NotifyFlag.Tag = pDefaultCSCaseEntry.NotifyFlag.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.BillingRate.Modifiable)
            {
               // BillingRate and BillableTime are decimal fields, copied as sent without rounding,
               // like Fee.
               defaultCSCaseEntry.BillingRate.Value = pDefaultCSCaseEntry.BillingRate.Value;
			   defaultCSCaseEntry.BillingRate.Tag = pDefaultCSCaseEntry.BillingRate.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.BillableTime.Modifiable)
            {
               defaultCSCaseEntry.BillableTime.Value = pDefaultCSCaseEntry.BillableTime.Value;
			   defaultCSCaseEntry.BillableTime.Tag = pDefaultCSCaseEntry.BillableTime.Tag;
            } 
            // From here through FeeType, the option-style fields are copied with no null check.
            // The caller's value always replaces the default when the field is modifiable.
            if (defaultCSCaseEntry.Priority.Modifiable)
            {
               defaultCSCaseEntry.Priority.Value = pDefaultCSCaseEntry.Priority.Value;
			   defaultCSCaseEntry.Priority.Tag = pDefaultCSCaseEntry.Priority.Tag;
            } 
            if (defaultCSCaseEntry.Severity.Modifiable)
            {
               defaultCSCaseEntry.Severity.Value = pDefaultCSCaseEntry.Severity.Value;
			   defaultCSCaseEntry.Severity.Tag = pDefaultCSCaseEntry.Severity.Tag;
            } 
            if (defaultCSCaseEntry.Type.Modifiable)
            {
               defaultCSCaseEntry.Type.Value = pDefaultCSCaseEntry.Type.Value;
			   defaultCSCaseEntry.Type.Tag = pDefaultCSCaseEntry.Type.Tag;
            } 
            if (defaultCSCaseEntry.Reason.Modifiable)
            {
               defaultCSCaseEntry.Reason.Value = pDefaultCSCaseEntry.Reason.Value;
			   defaultCSCaseEntry.Reason.Tag = pDefaultCSCaseEntry.Reason.Tag;
            } 
            if (defaultCSCaseEntry.Origin.Modifiable)
            {
               defaultCSCaseEntry.Origin.Value = pDefaultCSCaseEntry.Origin.Value;
			   defaultCSCaseEntry.Origin.Tag = pDefaultCSCaseEntry.Origin.Tag;
            } 
            if (defaultCSCaseEntry.Queue.Modifiable)
            {
               defaultCSCaseEntry.Queue.Value = pDefaultCSCaseEntry.Queue.Value;
			   defaultCSCaseEntry.Queue.Tag = pDefaultCSCaseEntry.Queue.Tag;
            } 
            if (defaultCSCaseEntry.Category.Modifiable)
            {
               defaultCSCaseEntry.Category.Value = pDefaultCSCaseEntry.Category.Value;
			   defaultCSCaseEntry.Category.Tag = pDefaultCSCaseEntry.Category.Tag;
            } 
            if (defaultCSCaseEntry.Product.Modifiable)
            {
               defaultCSCaseEntry.Product.Value = pDefaultCSCaseEntry.Product.Value;
			   defaultCSCaseEntry.Product.Tag = pDefaultCSCaseEntry.Product.Tag;
            } 
            if (defaultCSCaseEntry.FeeType.Modifiable)
            {
               // FeeType is the last unguarded option field. The name fields that follow are
               // separate members copied on their own rule, so FeeType and FeeTypeName are not
               // reconciled here.
               defaultCSCaseEntry.FeeType.Value = pDefaultCSCaseEntry.FeeType.Value;
			   defaultCSCaseEntry.FeeType.Tag = pDefaultCSCaseEntry.FeeType.Tag;
            } 
            // From here to the end of the field list, the name fields use the null-guarded copy.
            // An omitted name keeps the entry's default.
            if (defaultCSCaseEntry.TypeName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.TypeName.Value != null)
			   {
                   // Example: a TypeName sent as an empty string replaces the default, since only
                   // null counts as not supplied here.
                   defaultCSCaseEntry.TypeName.Value = pDefaultCSCaseEntry.TypeName.Value;
			   }
			   defaultCSCaseEntry.TypeName.Tag = pDefaultCSCaseEntry.TypeName.Tag;
            } 
            if (defaultCSCaseEntry.ReasonName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ReasonName.Value != null)
			   {
                   defaultCSCaseEntry.ReasonName.Value = pDefaultCSCaseEntry.ReasonName.Value;
			   }
			   defaultCSCaseEntry.ReasonName.Tag = pDefaultCSCaseEntry.ReasonName.Tag;
            } 
            if (defaultCSCaseEntry.OriginName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.OriginName.Value != null)
			   {
                   defaultCSCaseEntry.OriginName.Value = pDefaultCSCaseEntry.OriginName.Value;
			   }
			   defaultCSCaseEntry.OriginName.Tag = pDefaultCSCaseEntry.OriginName.Tag;
            } 
            if (defaultCSCaseEntry.QueueName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.QueueName.Value != null)
			   {
                   defaultCSCaseEntry.QueueName.Value = pDefaultCSCaseEntry.QueueName.Value;
			   }
			   defaultCSCaseEntry.QueueName.Tag = pDefaultCSCaseEntry.QueueName.Tag;
            } 
            if (defaultCSCaseEntry.ProductName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ProductName.Value != null)
			   {
                   defaultCSCaseEntry.ProductName.Value = pDefaultCSCaseEntry.ProductName.Value;
			   }
			   defaultCSCaseEntry.ProductName.Tag = pDefaultCSCaseEntry.ProductName.Tag;
            } 
            if (defaultCSCaseEntry.CategoryName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.CategoryName.Value != null)
			   {
                   defaultCSCaseEntry.CategoryName.Value = pDefaultCSCaseEntry.CategoryName.Value;
			   }
			   defaultCSCaseEntry.CategoryName.Tag = pDefaultCSCaseEntry.CategoryName.Tag;
            } 
            if (defaultCSCaseEntry.FeeTypeName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.FeeTypeName.Value != null)
			   {
                   defaultCSCaseEntry.FeeTypeName.Value = pDefaultCSCaseEntry.FeeTypeName.Value;
			   }
			   defaultCSCaseEntry.FeeTypeName.Tag = pDefaultCSCaseEntry.FeeTypeName.Tag;
            } 
            if (defaultCSCaseEntry.ParentName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ParentName.Value != null)
			   {
                   defaultCSCaseEntry.ParentName.Value = pDefaultCSCaseEntry.ParentName.Value;
			   }
			   defaultCSCaseEntry.ParentName.Tag = pDefaultCSCaseEntry.ParentName.Tag;
            } 
            if (defaultCSCaseEntry.ContactName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ContactName.Value != null)
			   {
                   defaultCSCaseEntry.ContactName.Value = pDefaultCSCaseEntry.ContactName.Value;
			   }
			   defaultCSCaseEntry.ContactName.Tag = pDefaultCSCaseEntry.ContactName.Tag;
            } 
            if (defaultCSCaseEntry.SolutionName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.SolutionName.Value != null)
			   {
                   defaultCSCaseEntry.SolutionName.Value = pDefaultCSCaseEntry.SolutionName.Value;
			   }
			   defaultCSCaseEntry.SolutionName.Tag = pDefaultCSCaseEntry.SolutionName.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.CaseAge.Modifiable)
            {
			   if (pDefaultCSCaseEntry.CaseAge.Value != null)
			   {
                   // CaseAge is a text field under the null-only rule, while CaseAgeMinutes just
                   // below is numeric and copied as sent.
                   defaultCSCaseEntry.CaseAge.Value = pDefaultCSCaseEntry.CaseAge.Value;
			   }
			   defaultCSCaseEntry.CaseAge.Tag = pDefaultCSCaseEntry.CaseAge.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.CaseAgeMinutes.Modifiable)
            {
               // CaseAgeMinutes is copied as sent when modifiable, with no check against its range
               // limits here.
               defaultCSCaseEntry.CaseAgeMinutes.Value = pDefaultCSCaseEntry.CaseAgeMinutes.Value;
			   defaultCSCaseEntry.CaseAgeMinutes.Tag = pDefaultCSCaseEntry.CaseAgeMinutes.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.ElapsedTime.Modifiable)
            {
			   if (pDefaultCSCaseEntry.ElapsedTime.Value != null)
			   {
                   // ElapsedTime uses the null-only rule, like CaseAge.
                   defaultCSCaseEntry.ElapsedTime.Value = pDefaultCSCaseEntry.ElapsedTime.Value;
			   }
			   defaultCSCaseEntry.ElapsedTime.Tag = pDefaultCSCaseEntry.ElapsedTime.Tag;
            } 
            // This field is copied with no null check.
            if (defaultCSCaseEntry.ElapsedMinutes.Modifiable)
            {
               // ElapsedMinutes is overwritten whenever it is modifiable, so a caller that leaves
               // it at its default sends that default.
               defaultCSCaseEntry.ElapsedMinutes.Value = pDefaultCSCaseEntry.ElapsedMinutes.Value;
			   defaultCSCaseEntry.ElapsedMinutes.Tag = pDefaultCSCaseEntry.ElapsedMinutes.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.PriorityName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.PriorityName.Value != null)
			   {
                   defaultCSCaseEntry.PriorityName.Value = pDefaultCSCaseEntry.PriorityName.Value;
			   }
			   defaultCSCaseEntry.PriorityName.Tag = pDefaultCSCaseEntry.PriorityName.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.SeverityName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.SeverityName.Value != null)
			   {
                   defaultCSCaseEntry.SeverityName.Value = pDefaultCSCaseEntry.SeverityName.Value;
			   }
			   defaultCSCaseEntry.SeverityName.Tag = pDefaultCSCaseEntry.SeverityName.Tag;
            } 
            // This field takes a null-guarded copy.
            if (defaultCSCaseEntry.StatusName.Modifiable)
            {
			   if (pDefaultCSCaseEntry.StatusName.Value != null)
			   {
                   defaultCSCaseEntry.StatusName.Value = pDefaultCSCaseEntry.StatusName.Value;
			   }
			   // StatusName closes the field list. MonitoringUsers and OwnerAddressBook, which
			   // follow, are outside the Modifiable scheme.
			   defaultCSCaseEntry.StatusName.Tag = pDefaultCSCaseEntry.StatusName.Tag;
            } 
            // This is assigned regardless of any Modifiable flag and without a null check. A null
            // from the caller replaces the entry's value.
            defaultCSCaseEntry.MonitoringUsers = pDefaultCSCaseEntry.MonitoringUsers;
		   // A null owner address book leaves the entry's own value in place.
		   if (pDefaultCSCaseEntry.OwnerAddressBook != null)
		   {
				// An empty string is not null, so an empty owner address book does replace the
				// entry's value here, unlike in ArticleAccessInsert.
				defaultCSCaseEntry.OwnerAddressBook = pDefaultCSCaseEntry.OwnerAddressBook;
		   }

		   //Call the method that uses this input.	
		   csCaseAccessObj.SetDefaultCSCaseEntry(defaultCSCaseEntry,sUserKey );

		   //Set any output parameters in there parent object before returning.
           pDefaultCSCaseEntry.CaseNumber.Modifiable = defaultCSCaseEntry.CaseNumber.Modifiable;
		   // Everything from here on overwrites the caller's object with the state after the save.
		   // That includes the values of fields the caller was not allowed to change, so the
		   // response shows what was actually stored.
		   pDefaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseNumber.MustBeUserOrGroupKey;
		   // MustBeUserOrGroupKey and MustBeUserKey are returned only for text field objects. The
		   // numeric, decimal and date fields below have no such members in this copy.
		   pDefaultCSCaseEntry.CaseNumber.MustBeUserKey = defaultCSCaseEntry.CaseNumber.MustBeUserKey;
		   // The character limits returned here belong to the entry. Nothing in this method tested
		   // the incoming CaseNumber against them before the save.
		   pDefaultCSCaseEntry.CaseNumber.MaximumCharacters = defaultCSCaseEntry.CaseNumber.MaximumCharacters;
		   pDefaultCSCaseEntry.CaseNumber.MinimumCharacters = defaultCSCaseEntry.CaseNumber.MinimumCharacters;
		   // The response value comes from the saved entry, not from the input. A null value the
		   // caller sent is answered with the default.
		   pDefaultCSCaseEntry.CaseNumber.Value = defaultCSCaseEntry.CaseNumber.Value;
		   // Each field's Key is returned, so the caller receives the keys assigned by the
		   // library.
		   pDefaultCSCaseEntry.CaseNumber.Key = defaultCSCaseEntry.CaseNumber.Key;
		   // OptionListDefined, OptionListExclusive and OptionListId are returned for every kind
		   // of field, dates included.
		   pDefaultCSCaseEntry.CaseNumber.OptionListDefined = defaultCSCaseEntry.CaseNumber.OptionListDefined;
		   pDefaultCSCaseEntry.CaseNumber.OptionListExclusive = defaultCSCaseEntry.CaseNumber.OptionListExclusive;
		   // Mandatory is handed back per field, but this method never tests it on input.
		   pDefaultCSCaseEntry.CaseNumber.Mandatory = defaultCSCaseEntry.CaseNumber.Mandatory;
		   pDefaultCSCaseEntry.CaseNumber.OptionListId = defaultCSCaseEntry.CaseNumber.OptionListId;
		   pDefaultCSCaseEntry.CaseNumber.ResourceId = defaultCSCaseEntry.CaseNumber.ResourceId;
		   pDefaultCSCaseEntry.CaseNumber.FieldLabel = defaultCSCaseEntry.CaseNumber.FieldLabel;
		   pDefaultCSCaseEntry.CaseNumber.FieldName = defaultCSCaseEntry.CaseNumber.FieldName;
		   // The tag comes back from the entry, so for a field that was not modifiable the caller
		   // receives the entry's own tag rather than the one it sent.
		   pDefaultCSCaseEntry.CaseNumber.Tag = defaultCSCaseEntry.CaseNumber.Tag;
		   // Numeric fields return MinimumValue and MaximumValue instead of character limits. The
		   // two shapes of field expose different settings.
		   pDefaultCSCaseEntry.RecordId.Value = defaultCSCaseEntry.RecordId.Value;
		   pDefaultCSCaseEntry.RecordId.MaximumValue = defaultCSCaseEntry.RecordId.MaximumValue;
		   pDefaultCSCaseEntry.RecordId.MinimumValue = defaultCSCaseEntry.RecordId.MinimumValue;
		   // RecordId's key is the field's own key, separate from the entry-level Key returned at
		   // the very end.
		   pDefaultCSCaseEntry.RecordId.Key = defaultCSCaseEntry.RecordId.Key;
		   pDefaultCSCaseEntry.RecordId.OptionListDefined = defaultCSCaseEntry.RecordId.OptionListDefined;
		   pDefaultCSCaseEntry.RecordId.OptionListExclusive = defaultCSCaseEntry.RecordId.OptionListExclusive;
		   pDefaultCSCaseEntry.RecordId.Mandatory = defaultCSCaseEntry.RecordId.Mandatory;
		   pDefaultCSCaseEntry.RecordId.OptionListId = defaultCSCaseEntry.RecordId.OptionListId;
		   pDefaultCSCaseEntry.RecordId.ResourceId = defaultCSCaseEntry.RecordId.ResourceId;
		   // For numeric fields Modifiable is copied after ResourceId rather than first. The
		   // caller still gets the flag as it stands after the save.
		   pDefaultCSCaseEntry.RecordId.Modifiable = defaultCSCaseEntry.RecordId.Modifiable;
		   pDefaultCSCaseEntry.RecordId.FieldLabel = defaultCSCaseEntry.RecordId.FieldLabel;
		   pDefaultCSCaseEntry.RecordId.FieldName = defaultCSCaseEntry.RecordId.FieldName;
		   pDefaultCSCaseEntry.RecordId.Tag = defaultCSCaseEntry.RecordId.Tag;
		   // CaseId comes back as stored. An empty string sent in was accepted above, so it is
		   // echoed unless the save changed it.
		   pDefaultCSCaseEntry.CaseId.Modifiable = defaultCSCaseEntry.CaseId.Modifiable;
		   pDefaultCSCaseEntry.CaseId.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseId.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.CaseId.MustBeUserKey = defaultCSCaseEntry.CaseId.MustBeUserKey;
		   pDefaultCSCaseEntry.CaseId.MaximumCharacters = defaultCSCaseEntry.CaseId.MaximumCharacters;
		   pDefaultCSCaseEntry.CaseId.MinimumCharacters = defaultCSCaseEntry.CaseId.MinimumCharacters;
		   pDefaultCSCaseEntry.CaseId.Value = defaultCSCaseEntry.CaseId.Value;
		   pDefaultCSCaseEntry.CaseId.Key = defaultCSCaseEntry.CaseId.Key;
		   pDefaultCSCaseEntry.CaseId.OptionListDefined = defaultCSCaseEntry.CaseId.OptionListDefined;
		   pDefaultCSCaseEntry.CaseId.OptionListExclusive = defaultCSCaseEntry.CaseId.OptionListExclusive;
		   pDefaultCSCaseEntry.CaseId.Mandatory = defaultCSCaseEntry.CaseId.Mandatory;
		   pDefaultCSCaseEntry.CaseId.OptionListId = defaultCSCaseEntry.CaseId.OptionListId;
		   pDefaultCSCaseEntry.CaseId.ResourceId = defaultCSCaseEntry.CaseId.ResourceId;
		   pDefaultCSCaseEntry.CaseId.FieldLabel = defaultCSCaseEntry.CaseId.FieldLabel;
		   pDefaultCSCaseEntry.CaseId.FieldName = defaultCSCaseEntry.CaseId.FieldName;
		   pDefaultCSCaseEntry.CaseId.Tag = defaultCSCaseEntry.CaseId.Tag;
		   // ClientId, like CaseId, returns the same fifteen members as CaseNumber: modifiable
		   // flag, user-key rules, character limits, value, key, option-list settings, mandatory
		   // flag, resource id, label, name and tag.
		   pDefaultCSCaseEntry.ClientId.Modifiable = defaultCSCaseEntry.ClientId.Modifiable;
		   pDefaultCSCaseEntry.ClientId.MustBeUserOrGroupKey = defaultCSCaseEntry.ClientId.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ClientId.MustBeUserKey = defaultCSCaseEntry.ClientId.MustBeUserKey;
		   pDefaultCSCaseEntry.ClientId.MaximumCharacters = defaultCSCaseEntry.ClientId.MaximumCharacters;
		   pDefaultCSCaseEntry.ClientId.MinimumCharacters = defaultCSCaseEntry.ClientId.MinimumCharacters;
		   pDefaultCSCaseEntry.ClientId.Value = defaultCSCaseEntry.ClientId.Value;
		   pDefaultCSCaseEntry.ClientId.Key = defaultCSCaseEntry.ClientId.Key;
		   pDefaultCSCaseEntry.ClientId.OptionListDefined = defaultCSCaseEntry.ClientId.OptionListDefined;
		   pDefaultCSCaseEntry.ClientId.OptionListExclusive = defaultCSCaseEntry.ClientId.OptionListExclusive;
		   pDefaultCSCaseEntry.ClientId.Mandatory = defaultCSCaseEntry.ClientId.Mandatory;
		   pDefaultCSCaseEntry.ClientId.OptionListId = defaultCSCaseEntry.ClientId.OptionListId;
		   pDefaultCSCaseEntry.ClientId.ResourceId = defaultCSCaseEntry.ClientId.ResourceId;
		   pDefaultCSCaseEntry.ClientId.FieldLabel = defaultCSCaseEntry.ClientId.FieldLabel;
		   pDefaultCSCaseEntry.ClientId.FieldName = defaultCSCaseEntry.ClientId.FieldName;
		   pDefaultCSCaseEntry.ClientId.Tag = defaultCSCaseEntry.ClientId.Tag;
		   // ClientNumber was copied in without a guard. When the field is modifiable, this echoes
		   // the caller's number, an unset default included, unless the save replaced it.
		   pDefaultCSCaseEntry.ClientNumber.Value = defaultCSCaseEntry.ClientNumber.Value;
		   pDefaultCSCaseEntry.ClientNumber.MaximumValue = defaultCSCaseEntry.ClientNumber.MaximumValue;
		   pDefaultCSCaseEntry.ClientNumber.MinimumValue = defaultCSCaseEntry.ClientNumber.MinimumValue;
		   pDefaultCSCaseEntry.ClientNumber.Key = defaultCSCaseEntry.ClientNumber.Key;
		   pDefaultCSCaseEntry.ClientNumber.OptionListDefined = defaultCSCaseEntry.ClientNumber.OptionListDefined;
		   pDefaultCSCaseEntry.ClientNumber.OptionListExclusive = defaultCSCaseEntry.ClientNumber.OptionListExclusive;
		   // Numeric fields return the same option-list, mandatory and resource settings as text
		   // fields, only without character limits or user-key rules.
		   pDefaultCSCaseEntry.ClientNumber.Mandatory = defaultCSCaseEntry.ClientNumber.Mandatory;
		   pDefaultCSCaseEntry.ClientNumber.OptionListId = defaultCSCaseEntry.ClientNumber.OptionListId;
		   pDefaultCSCaseEntry.ClientNumber.ResourceId = defaultCSCaseEntry.ClientNumber.ResourceId;
		   pDefaultCSCaseEntry.ClientNumber.Modifiable = defaultCSCaseEntry.ClientNumber.Modifiable;
		   pDefaultCSCaseEntry.ClientNumber.FieldLabel = defaultCSCaseEntry.ClientNumber.FieldLabel;
		   pDefaultCSCaseEntry.ClientNumber.FieldName = defaultCSCaseEntry.ClientNumber.FieldName;
		   pDefaultCSCaseEntry.ClientNumber.Tag = defaultCSCaseEntry.ClientNumber.Tag;
		   // ContactKey is returned like any other text field. The user-key flags are reported,
		   // but this method does not check the value against them.
		   pDefaultCSCaseEntry.ContactKey.Modifiable = defaultCSCaseEntry.ContactKey.Modifiable;
		   pDefaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey = defaultCSCaseEntry.ContactKey.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ContactKey.MustBeUserKey = defaultCSCaseEntry.ContactKey.MustBeUserKey;
		   pDefaultCSCaseEntry.ContactKey.MaximumCharacters = defaultCSCaseEntry.ContactKey.MaximumCharacters;
		   pDefaultCSCaseEntry.ContactKey.MinimumCharacters = defaultCSCaseEntry.ContactKey.MinimumCharacters;
		   // ContactKey.Value is the stored key. Because only null was skipped, an empty key sent
		   // in is echoed as empty unless the save changed it.
		   pDefaultCSCaseEntry.ContactKey.Value = defaultCSCaseEntry.ContactKey.Value;
		   pDefaultCSCaseEntry.ContactKey.Key = defaultCSCaseEntry.ContactKey.Key;
		   pDefaultCSCaseEntry.ContactKey.OptionListDefined = defaultCSCaseEntry.ContactKey.OptionListDefined;
		   pDefaultCSCaseEntry.ContactKey.OptionListExclusive = defaultCSCaseEntry.ContactKey.OptionListExclusive;
		   pDefaultCSCaseEntry.ContactKey.Mandatory = defaultCSCaseEntry.ContactKey.Mandatory;
		   pDefaultCSCaseEntry.ContactKey.OptionListId = defaultCSCaseEntry.ContactKey.OptionListId;
		   pDefaultCSCaseEntry.ContactKey.ResourceId = defaultCSCaseEntry.ContactKey.ResourceId;
		   pDefaultCSCaseEntry.ContactKey.FieldLabel = defaultCSCaseEntry.ContactKey.FieldLabel;
		   pDefaultCSCaseEntry.ContactKey.FieldName = defaultCSCaseEntry.ContactKey.FieldName;
		   pDefaultCSCaseEntry.ContactKey.Tag = defaultCSCaseEntry.ContactKey.Tag;
		   // Status is numeric and comes back with its range limits. StatusName, a separate text
		   // field, is returned near the end of this list.
		   pDefaultCSCaseEntry.Status.Value = defaultCSCaseEntry.Status.Value;
		   pDefaultCSCaseEntry.Status.MaximumValue = defaultCSCaseEntry.Status.MaximumValue;
		   pDefaultCSCaseEntry.Status.MinimumValue = defaultCSCaseEntry.Status.MinimumValue;
		   pDefaultCSCaseEntry.Status.Key = defaultCSCaseEntry.Status.Key;
		   pDefaultCSCaseEntry.Status.OptionListDefined = defaultCSCaseEntry.Status.OptionListDefined;
		   pDefaultCSCaseEntry.Status.OptionListExclusive = defaultCSCaseEntry.Status.OptionListExclusive;
		   pDefaultCSCaseEntry.Status.Mandatory = defaultCSCaseEntry.Status.Mandatory;
		   pDefaultCSCaseEntry.Status.OptionListId = defaultCSCaseEntry.Status.OptionListId;
		   pDefaultCSCaseEntry.Status.ResourceId = defaultCSCaseEntry.Status.ResourceId;
		   pDefaultCSCaseEntry.Status.Modifiable = defaultCSCaseEntry.Status.Modifiable;
		   pDefaultCSCaseEntry.Status.FieldLabel = defaultCSCaseEntry.Status.FieldLabel;
		   pDefaultCSCaseEntry.Status.FieldName = defaultCSCaseEntry.Status.FieldName;
		   pDefaultCSCaseEntry.Status.Tag = defaultCSCaseEntry.Status.Tag;
		   // Description follows the text-field pattern, and its value here is the stored text,
		   // not a copy of the input.
		   pDefaultCSCaseEntry.Description.Modifiable = defaultCSCaseEntry.Description.Modifiable;
		   pDefaultCSCaseEntry.Description.MustBeUserOrGroupKey = defaultCSCaseEntry.Description.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.Description.MustBeUserKey = defaultCSCaseEntry.Description.MustBeUserKey;
		   pDefaultCSCaseEntry.Description.MaximumCharacters = defaultCSCaseEntry.Description.MaximumCharacters;
		   pDefaultCSCaseEntry.Description.MinimumCharacters = defaultCSCaseEntry.Description.MinimumCharacters;
		   pDefaultCSCaseEntry.Description.Value = defaultCSCaseEntry.Description.Value;
		   pDefaultCSCaseEntry.Description.Key = defaultCSCaseEntry.Description.Key;
		   pDefaultCSCaseEntry.Description.OptionListDefined = defaultCSCaseEntry.Description.OptionListDefined;
		   pDefaultCSCaseEntry.Description.OptionListExclusive = defaultCSCaseEntry.Description.OptionListExclusive;
		   pDefaultCSCaseEntry.Description.Mandatory = defaultCSCaseEntry.Description.Mandatory;
		   pDefaultCSCaseEntry.Description.OptionListId = defaultCSCaseEntry.Description.OptionListId;
		   pDefaultCSCaseEntry.Description.ResourceId = defaultCSCaseEntry.Description.ResourceId;
		   pDefaultCSCaseEntry.Description.FieldLabel = defaultCSCaseEntry.Description.FieldLabel;
		   pDefaultCSCaseEntry.Description.FieldName = defaultCSCaseEntry.Description.FieldName;
		   pDefaultCSCaseEntry.Description.Tag = defaultCSCaseEntry.Description.Tag;
		   // Decimal fields also return DecimalPlaces, so callers can format or round the value.
		   pDefaultCSCaseEntry.Fee.DecimalPlaces = defaultCSCaseEntry.Fee.DecimalPlaces;
		   pDefaultCSCaseEntry.Fee.MaximumValue = defaultCSCaseEntry.Fee.MaximumValue;
		   pDefaultCSCaseEntry.Fee.MinimumValue = defaultCSCaseEntry.Fee.MinimumValue;
		   // Fee.Value is returned without rounding, since this method never applies DecimalPlaces
		   // on the way in or out.
		   pDefaultCSCaseEntry.Fee.Value = defaultCSCaseEntry.Fee.Value;
		   pDefaultCSCaseEntry.Fee.Key = defaultCSCaseEntry.Fee.Key;
		   pDefaultCSCaseEntry.Fee.OptionListDefined = defaultCSCaseEntry.Fee.OptionListDefined;
		   pDefaultCSCaseEntry.Fee.OptionListExclusive = defaultCSCaseEntry.Fee.OptionListExclusive;
		   pDefaultCSCaseEntry.Fee.Mandatory = defaultCSCaseEntry.Fee.Mandatory;
		   // Fee.OptionListId is returned even for a decimal field, and OptionListDefined shows
		   // whether a list applies.
		   pDefaultCSCaseEntry.Fee.OptionListId = defaultCSCaseEntry.Fee.OptionListId;
		   pDefaultCSCaseEntry.Fee.ResourceId = defaultCSCaseEntry.Fee.ResourceId;
		   pDefaultCSCaseEntry.Fee.Modifiable = defaultCSCaseEntry.Fee.Modifiable;
		   pDefaultCSCaseEntry.Fee.FieldLabel = defaultCSCaseEntry.Fee.FieldLabel;
		   pDefaultCSCaseEntry.Fee.FieldName = defaultCSCaseEntry.Fee.FieldName;
		   pDefaultCSCaseEntry.Fee.Tag = defaultCSCaseEntry.Fee.Tag;
		   // CaseOwner, Creator, ModifiedBy, AssignedTo and ResolvedBy come back with the same
		   // fifteen members as CaseNumber. A null sent for any of them was skipped, so their
		   // values are the entry's defaults or what the save set.
		   pDefaultCSCaseEntry.CaseOwner.Modifiable = defaultCSCaseEntry.CaseOwner.Modifiable;
		   pDefaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseOwner.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.CaseOwner.MustBeUserKey = defaultCSCaseEntry.CaseOwner.MustBeUserKey;
		   pDefaultCSCaseEntry.CaseOwner.MaximumCharacters = defaultCSCaseEntry.CaseOwner.MaximumCharacters;
		   pDefaultCSCaseEntry.CaseOwner.MinimumCharacters = defaultCSCaseEntry.CaseOwner.MinimumCharacters;
		   // CaseOwner.Value is the stored owner, whether it came from the caller or from the
		   // entry's default.
		   pDefaultCSCaseEntry.CaseOwner.Value = defaultCSCaseEntry.CaseOwner.Value;
		   pDefaultCSCaseEntry.CaseOwner.Key = defaultCSCaseEntry.CaseOwner.Key;
		   pDefaultCSCaseEntry.CaseOwner.OptionListDefined = defaultCSCaseEntry.CaseOwner.OptionListDefined;
		   pDefaultCSCaseEntry.CaseOwner.OptionListExclusive = defaultCSCaseEntry.CaseOwner.OptionListExclusive;
		   pDefaultCSCaseEntry.CaseOwner.Mandatory = defaultCSCaseEntry.CaseOwner.Mandatory;
		   pDefaultCSCaseEntry.CaseOwner.OptionListId = defaultCSCaseEntry.CaseOwner.OptionListId;
		   pDefaultCSCaseEntry.CaseOwner.ResourceId = defaultCSCaseEntry.CaseOwner.ResourceId;
		   pDefaultCSCaseEntry.CaseOwner.FieldLabel = defaultCSCaseEntry.CaseOwner.FieldLabel;
		   pDefaultCSCaseEntry.CaseOwner.FieldName = defaultCSCaseEntry.CaseOwner.FieldName;
		   pDefaultCSCaseEntry.CaseOwner.Tag = defaultCSCaseEntry.CaseOwner.Tag;
		   pDefaultCSCaseEntry.Creator.Modifiable = defaultCSCaseEntry.Creator.Modifiable;
		   pDefaultCSCaseEntry.Creator.MustBeUserOrGroupKey = defaultCSCaseEntry.Creator.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.Creator.MustBeUserKey = defaultCSCaseEntry.Creator.MustBeUserKey;
		   pDefaultCSCaseEntry.Creator.MaximumCharacters = defaultCSCaseEntry.Creator.MaximumCharacters;
		   pDefaultCSCaseEntry.Creator.MinimumCharacters = defaultCSCaseEntry.Creator.MinimumCharacters;
		   // Creator.Value is read from the saved entry, so a caller that sent null learns the
		   // creator the entry holds.
		   pDefaultCSCaseEntry.Creator.Value = defaultCSCaseEntry.Creator.Value;
		   pDefaultCSCaseEntry.Creator.Key = defaultCSCaseEntry.Creator.Key;
		   pDefaultCSCaseEntry.Creator.OptionListDefined = defaultCSCaseEntry.Creator.OptionListDefined;
		   pDefaultCSCaseEntry.Creator.OptionListExclusive = defaultCSCaseEntry.Creator.OptionListExclusive;
		   pDefaultCSCaseEntry.Creator.Mandatory = defaultCSCaseEntry.Creator.Mandatory;
		   pDefaultCSCaseEntry.Creator.OptionListId = defaultCSCaseEntry.Creator.OptionListId;
		   pDefaultCSCaseEntry.Creator.ResourceId = defaultCSCaseEntry.Creator.ResourceId;
		   pDefaultCSCaseEntry.Creator.FieldLabel = defaultCSCaseEntry.Creator.FieldLabel;
		   pDefaultCSCaseEntry.Creator.FieldName = defaultCSCaseEntry.Creator.FieldName;
		   pDefaultCSCaseEntry.Creator.Tag = defaultCSCaseEntry.Creator.Tag;
		   pDefaultCSCaseEntry.ModifiedBy.Modifiable = defaultCSCaseEntry.ModifiedBy.Modifiable;
		   pDefaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey = defaultCSCaseEntry.ModifiedBy.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ModifiedBy.MustBeUserKey = defaultCSCaseEntry.ModifiedBy.MustBeUserKey;
		   pDefaultCSCaseEntry.ModifiedBy.MaximumCharacters = defaultCSCaseEntry.ModifiedBy.MaximumCharacters;
		   pDefaultCSCaseEntry.ModifiedBy.MinimumCharacters = defaultCSCaseEntry.ModifiedBy.MinimumCharacters;
		   // ModifiedBy follows the same pattern, and its value here may differ from the input if
		   // the save set it.
		   pDefaultCSCaseEntry.ModifiedBy.Value = defaultCSCaseEntry.ModifiedBy.Value;
		   pDefaultCSCaseEntry.ModifiedBy.Key = defaultCSCaseEntry.ModifiedBy.Key;
		   pDefaultCSCaseEntry.ModifiedBy.OptionListDefined = defaultCSCaseEntry.ModifiedBy.OptionListDefined;
		   pDefaultCSCaseEntry.ModifiedBy.OptionListExclusive = defaultCSCaseEntry.ModifiedBy.OptionListExclusive;
		   pDefaultCSCaseEntry.ModifiedBy.Mandatory = defaultCSCaseEntry.ModifiedBy.Mandatory;
		   pDefaultCSCaseEntry.ModifiedBy.OptionListId = defaultCSCaseEntry.ModifiedBy.OptionListId;
		   pDefaultCSCaseEntry.ModifiedBy.ResourceId = defaultCSCaseEntry.ModifiedBy.ResourceId;
		   pDefaultCSCaseEntry.ModifiedBy.FieldLabel = defaultCSCaseEntry.ModifiedBy.FieldLabel;
		   pDefaultCSCaseEntry.ModifiedBy.FieldName = defaultCSCaseEntry.ModifiedBy.FieldName;
		   pDefaultCSCaseEntry.ModifiedBy.Tag = defaultCSCaseEntry.ModifiedBy.Tag;
		   pDefaultCSCaseEntry.AssignedTo.Modifiable = defaultCSCaseEntry.AssignedTo.Modifiable;
		   pDefaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey = defaultCSCaseEntry.AssignedTo.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.AssignedTo.MustBeUserKey = defaultCSCaseEntry.AssignedTo.MustBeUserKey;
		   pDefaultCSCaseEntry.AssignedTo.MaximumCharacters = defaultCSCaseEntry.AssignedTo.MaximumCharacters;
		   pDefaultCSCaseEntry.AssignedTo.MinimumCharacters = defaultCSCaseEntry.AssignedTo.MinimumCharacters;
		   // AssignedTo.Value is echoed from the entry. An empty string sent in was assigned as
		   // empty unless the save replaced it.
		   pDefaultCSCaseEntry.AssignedTo.Value = defaultCSCaseEntry.AssignedTo.Value;
		   pDefaultCSCaseEntry.AssignedTo.Key = defaultCSCaseEntry.AssignedTo.Key;
		   pDefaultCSCaseEntry.AssignedTo.OptionListDefined = defaultCSCaseEntry.AssignedTo.OptionListDefined;
		   pDefaultCSCaseEntry.AssignedTo.OptionListExclusive = defaultCSCaseEntry.AssignedTo.OptionListExclusive;
		   pDefaultCSCaseEntry.AssignedTo.Mandatory = defaultCSCaseEntry.AssignedTo.Mandatory;
		   pDefaultCSCaseEntry.AssignedTo.OptionListId = defaultCSCaseEntry.AssignedTo.OptionListId;
		   pDefaultCSCaseEntry.AssignedTo.ResourceId = defaultCSCaseEntry.AssignedTo.ResourceId;
		   pDefaultCSCaseEntry.AssignedTo.FieldLabel = defaultCSCaseEntry.AssignedTo.FieldLabel;
		   pDefaultCSCaseEntry.AssignedTo.FieldName = defaultCSCaseEntry.AssignedTo.FieldName;
		   pDefaultCSCaseEntry.AssignedTo.Tag = defaultCSCaseEntry.AssignedTo.Tag;
		   pDefaultCSCaseEntry.ResolvedBy.Modifiable = defaultCSCaseEntry.ResolvedBy.Modifiable;
		   pDefaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey = defaultCSCaseEntry.ResolvedBy.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ResolvedBy.MustBeUserKey = defaultCSCaseEntry.ResolvedBy.MustBeUserKey;
		   pDefaultCSCaseEntry.ResolvedBy.MaximumCharacters = defaultCSCaseEntry.ResolvedBy.MaximumCharacters;
		   pDefaultCSCaseEntry.ResolvedBy.MinimumCharacters = defaultCSCaseEntry.ResolvedBy.MinimumCharacters;
		   // ResolvedBy is the last of the user-style text fields, and the date fields follow.
		   pDefaultCSCaseEntry.ResolvedBy.Value = defaultCSCaseEntry.ResolvedBy.Value;
		   pDefaultCSCaseEntry.ResolvedBy.Key = defaultCSCaseEntry.ResolvedBy.Key;
		   pDefaultCSCaseEntry.ResolvedBy.OptionListDefined = defaultCSCaseEntry.ResolvedBy.OptionListDefined;
		   pDefaultCSCaseEntry.ResolvedBy.OptionListExclusive = defaultCSCaseEntry.ResolvedBy.OptionListExclusive;
		   pDefaultCSCaseEntry.ResolvedBy.Mandatory = defaultCSCaseEntry.ResolvedBy.Mandatory;
		   pDefaultCSCaseEntry.ResolvedBy.OptionListId = defaultCSCaseEntry.ResolvedBy.OptionListId;
		   pDefaultCSCaseEntry.ResolvedBy.ResourceId = defaultCSCaseEntry.ResolvedBy.ResourceId;
		   pDefaultCSCaseEntry.ResolvedBy.FieldLabel = defaultCSCaseEntry.ResolvedBy.FieldLabel;
		   pDefaultCSCaseEntry.ResolvedBy.FieldName = defaultCSCaseEntry.ResolvedBy.FieldName;
		   pDefaultCSCaseEntry.ResolvedBy.Tag = defaultCSCaseEntry.ResolvedBy.Tag;
		   // Date fields report NullPossible, so a caller knows whether clearing the date is
		   // allowed.
		   pDefaultCSCaseEntry.DeadlineDate.NullPossible = defaultCSCaseEntry.DeadlineDate.NullPossible;
		   // All three date parts come back even when the caller sent only one. A caller that sent
		   // only DateValue therefore also learns the TimeValue and Value the entry ended with.
		   pDefaultCSCaseEntry.DeadlineDate.TimeValue = defaultCSCaseEntry.DeadlineDate.TimeValue;
		   pDefaultCSCaseEntry.DeadlineDate.DateValue = defaultCSCaseEntry.DeadlineDate.DateValue;
		   // Value is copied after TimeValue and DateValue, in the same order they were assigned
		   // on the way in.
		   pDefaultCSCaseEntry.DeadlineDate.Value = defaultCSCaseEntry.DeadlineDate.Value;
		   // The patterns come from the static MxDateTime members rather than from the entry.
		   // Every date field therefore gets the same pattern strings.
		   pDefaultCSCaseEntry.DeadlineDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
		   pDefaultCSCaseEntry.DeadlineDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
		   pDefaultCSCaseEntry.DeadlineDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		   // Date fields return the same key, option-list, mandatory and resource settings as the
		   // other kinds, and have no character or numeric limits.
		   pDefaultCSCaseEntry.DeadlineDate.Key = defaultCSCaseEntry.DeadlineDate.Key;
		   pDefaultCSCaseEntry.DeadlineDate.OptionListDefined = defaultCSCaseEntry.DeadlineDate.OptionListDefined;
		   pDefaultCSCaseEntry.DeadlineDate.OptionListExclusive = defaultCSCaseEntry.DeadlineDate.OptionListExclusive;
		   pDefaultCSCaseEntry.DeadlineDate.Mandatory = defaultCSCaseEntry.DeadlineDate.Mandatory;
		   pDefaultCSCaseEntry.DeadlineDate.OptionListId = defaultCSCaseEntry.DeadlineDate.OptionListId;
		   pDefaultCSCaseEntry.DeadlineDate.ResourceId = defaultCSCaseEntry.DeadlineDate.ResourceId;
		   // Modifiable for date fields is copied after ResourceId, as for the numeric fields.
		   pDefaultCSCaseEntry.DeadlineDate.Modifiable = defaultCSCaseEntry.DeadlineDate.Modifiable;
		   pDefaultCSCaseEntry.DeadlineDate.FieldLabel = defaultCSCaseEntry.DeadlineDate.FieldLabel;
		   pDefaultCSCaseEntry.DeadlineDate.FieldName = defaultCSCaseEntry.DeadlineDate.FieldName;
		   pDefaultCSCaseEntry.DeadlineDate.Tag = defaultCSCaseEntry.DeadlineDate.Tag;
		   // CreationDate, LastModifyDate and ResolvedDate repeat the DeadlineDate copy-back
		   // member for member.
		   pDefaultCSCaseEntry.CreationDate.NullPossible = defaultCSCaseEntry.CreationDate.NullPossible;
		   pDefaultCSCaseEntry.CreationDate.TimeValue = defaultCSCaseEntry.CreationDate.TimeValue;
		   pDefaultCSCaseEntry.CreationDate.DateValue = defaultCSCaseEntry.CreationDate.DateValue;
		   // CreationDate.Value is the stored value. If the field was not modifiable, the caller's
		   // date was never applied and the entry's own value comes back.
		   pDefaultCSCaseEntry.CreationDate.Value = defaultCSCaseEntry.CreationDate.Value;
		   pDefaultCSCaseEntry.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
		   pDefaultCSCaseEntry.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
		   pDefaultCSCaseEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		   pDefaultCSCaseEntry.CreationDate.Key = defaultCSCaseEntry.CreationDate.Key;
		   pDefaultCSCaseEntry.CreationDate.OptionListDefined = defaultCSCaseEntry.CreationDate.OptionListDefined;
		   pDefaultCSCaseEntry.CreationDate.OptionListExclusive = defaultCSCaseEntry.CreationDate.OptionListExclusive;
		   pDefaultCSCaseEntry.CreationDate.Mandatory = defaultCSCaseEntry.CreationDate.Mandatory;
		   pDefaultCSCaseEntry.CreationDate.OptionListId = defaultCSCaseEntry.CreationDate.OptionListId;
		   pDefaultCSCaseEntry.CreationDate.ResourceId = defaultCSCaseEntry.CreationDate.ResourceId;
		   pDefaultCSCaseEntry.CreationDate.Modifiable = defaultCSCaseEntry.CreationDate.Modifiable;
		   pDefaultCSCaseEntry.CreationDate.FieldLabel = defaultCSCaseEntry.CreationDate.FieldLabel;
		   pDefaultCSCaseEntry.CreationDate.FieldName = defaultCSCaseEntry.CreationDate.FieldName;
		   pDefaultCSCaseEntry.CreationDate.Tag = defaultCSCaseEntry.CreationDate.Tag;
		   // LastModifyDate returns the entry's value as it stands after the save.
		   pDefaultCSCaseEntry.LastModifyDate.NullPossible = defaultCSCaseEntry.LastModifyDate.NullPossible;
		   pDefaultCSCaseEntry.LastModifyDate.TimeValue = defaultCSCaseEntry.LastModifyDate.TimeValue;
		   pDefaultCSCaseEntry.LastModifyDate.DateValue = defaultCSCaseEntry.LastModifyDate.DateValue;
		   pDefaultCSCaseEntry.LastModifyDate.Value = defaultCSCaseEntry.LastModifyDate.Value;
		   pDefaultCSCaseEntry.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
		   pDefaultCSCaseEntry.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
		   pDefaultCSCaseEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		   pDefaultCSCaseEntry.LastModifyDate.Key = defaultCSCaseEntry.LastModifyDate.Key;
		   pDefaultCSCaseEntry.LastModifyDate.OptionListDefined = defaultCSCaseEntry.LastModifyDate.OptionListDefined;
		   pDefaultCSCaseEntry.LastModifyDate.OptionListExclusive = defaultCSCaseEntry.LastModifyDate.OptionListExclusive;
		   pDefaultCSCaseEntry.LastModifyDate.Mandatory = defaultCSCaseEntry.LastModifyDate.Mandatory;
		   pDefaultCSCaseEntry.LastModifyDate.OptionListId = defaultCSCaseEntry.LastModifyDate.OptionListId;
		   pDefaultCSCaseEntry.LastModifyDate.ResourceId = defaultCSCaseEntry.LastModifyDate.ResourceId;
		   pDefaultCSCaseEntry.LastModifyDate.Modifiable = defaultCSCaseEntry.LastModifyDate.Modifiable;
		   pDefaultCSCaseEntry.LastModifyDate.FieldLabel = defaultCSCaseEntry.LastModifyDate.FieldLabel;
		   pDefaultCSCaseEntry.LastModifyDate.FieldName = defaultCSCaseEntry.LastModifyDate.FieldName;
		   pDefaultCSCaseEntry.LastModifyDate.Tag = defaultCSCaseEntry.LastModifyDate.Tag;
		   // ResolvedDate is returned in the same shape, with the shared static patterns.
		   pDefaultCSCaseEntry.ResolvedDate.NullPossible = defaultCSCaseEntry.ResolvedDate.NullPossible;
		   pDefaultCSCaseEntry.ResolvedDate.TimeValue = defaultCSCaseEntry.ResolvedDate.TimeValue;
		   pDefaultCSCaseEntry.ResolvedDate.DateValue = defaultCSCaseEntry.ResolvedDate.DateValue;
		   pDefaultCSCaseEntry.ResolvedDate.Value = defaultCSCaseEntry.ResolvedDate.Value;
		   pDefaultCSCaseEntry.ResolvedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
		   pDefaultCSCaseEntry.ResolvedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
		   pDefaultCSCaseEntry.ResolvedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		   pDefaultCSCaseEntry.ResolvedDate.Key = defaultCSCaseEntry.ResolvedDate.Key;
		   pDefaultCSCaseEntry.ResolvedDate.OptionListDefined = defaultCSCaseEntry.ResolvedDate.OptionListDefined;
		   pDefaultCSCaseEntry.ResolvedDate.OptionListExclusive = defaultCSCaseEntry.ResolvedDate.OptionListExclusive;
		   pDefaultCSCaseEntry.ResolvedDate.Mandatory = defaultCSCaseEntry.ResolvedDate.Mandatory;
		   pDefaultCSCaseEntry.ResolvedDate.OptionListId = defaultCSCaseEntry.ResolvedDate.OptionListId;
		   pDefaultCSCaseEntry.ResolvedDate.ResourceId = defaultCSCaseEntry.ResolvedDate.ResourceId;
		   pDefaultCSCaseEntry.ResolvedDate.Modifiable = defaultCSCaseEntry.ResolvedDate.Modifiable;
		   pDefaultCSCaseEntry.ResolvedDate.FieldLabel = defaultCSCaseEntry.ResolvedDate.FieldLabel;
		   pDefaultCSCaseEntry.ResolvedDate.FieldName = defaultCSCaseEntry.ResolvedDate.FieldName;
		   pDefaultCSCaseEntry.ResolvedDate.Tag = defaultCSCaseEntry.ResolvedDate.Tag;
		   // SolutionId is a text field returned with the fifteen text members, while
		   // SolutionNumber, next, is numeric.
		   pDefaultCSCaseEntry.SolutionId.Modifiable = defaultCSCaseEntry.SolutionId.Modifiable;
		   pDefaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey = defaultCSCaseEntry.SolutionId.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.SolutionId.MustBeUserKey = defaultCSCaseEntry.SolutionId.MustBeUserKey;
		   pDefaultCSCaseEntry.SolutionId.MaximumCharacters = defaultCSCaseEntry.SolutionId.MaximumCharacters;
		   pDefaultCSCaseEntry.SolutionId.MinimumCharacters = defaultCSCaseEntry.SolutionId.MinimumCharacters;
		   pDefaultCSCaseEntry.SolutionId.Value = defaultCSCaseEntry.SolutionId.Value;
		   pDefaultCSCaseEntry.SolutionId.Key = defaultCSCaseEntry.SolutionId.Key;
		   pDefaultCSCaseEntry.SolutionId.OptionListDefined = defaultCSCaseEntry.SolutionId.OptionListDefined;
		   pDefaultCSCaseEntry.SolutionId.OptionListExclusive = defaultCSCaseEntry.SolutionId.OptionListExclusive;
		   pDefaultCSCaseEntry.SolutionId.Mandatory = defaultCSCaseEntry.SolutionId.Mandatory;
		   pDefaultCSCaseEntry.SolutionId.OptionListId = defaultCSCaseEntry.SolutionId.OptionListId;
		   pDefaultCSCaseEntry.SolutionId.ResourceId = defaultCSCaseEntry.SolutionId.ResourceId;
		   pDefaultCSCaseEntry.SolutionId.FieldLabel = defaultCSCaseEntry.SolutionId.FieldLabel;
		   pDefaultCSCaseEntry.SolutionId.FieldName = defaultCSCaseEntry.SolutionId.FieldName;
		   pDefaultCSCaseEntry.SolutionId.Tag = defaultCSCaseEntry.SolutionId.Tag;
		   // SolutionNumber was copied in without a guard, so when the field is modifiable this
		   // echoes the caller's number unless the save changed it.
		   pDefaultCSCaseEntry.SolutionNumber.Value = defaultCSCaseEntry.SolutionNumber.Value;
		   pDefaultCSCaseEntry.SolutionNumber.MaximumValue = defaultCSCaseEntry.SolutionNumber.MaximumValue;
		   pDefaultCSCaseEntry.SolutionNumber.MinimumValue = defaultCSCaseEntry.SolutionNumber.MinimumValue;
		   pDefaultCSCaseEntry.SolutionNumber.Key = defaultCSCaseEntry.SolutionNumber.Key;
		   pDefaultCSCaseEntry.SolutionNumber.OptionListDefined = defaultCSCaseEntry.SolutionNumber.OptionListDefined;
		   pDefaultCSCaseEntry.SolutionNumber.OptionListExclusive = defaultCSCaseEntry.SolutionNumber.OptionListExclusive;
		   pDefaultCSCaseEntry.SolutionNumber.Mandatory = defaultCSCaseEntry.SolutionNumber.Mandatory;
		   pDefaultCSCaseEntry.SolutionNumber.OptionListId = defaultCSCaseEntry.SolutionNumber.OptionListId;
		   pDefaultCSCaseEntry.SolutionNumber.ResourceId = defaultCSCaseEntry.SolutionNumber.ResourceId;
		   pDefaultCSCaseEntry.SolutionNumber.Modifiable = defaultCSCaseEntry.SolutionNumber.Modifiable;
		   pDefaultCSCaseEntry.SolutionNumber.FieldLabel = defaultCSCaseEntry.SolutionNumber.FieldLabel;
		   pDefaultCSCaseEntry.SolutionNumber.FieldName = defaultCSCaseEntry.SolutionNumber.FieldName;
		   pDefaultCSCaseEntry.SolutionNumber.Tag = defaultCSCaseEntry.SolutionNumber.Tag;
		   // Subject comes back as stored. An empty subject sent in replaces the default, so it
		   // can come back empty.
		   pDefaultCSCaseEntry.Subject.Modifiable = defaultCSCaseEntry.Subject.Modifiable;
		   pDefaultCSCaseEntry.Subject.MustBeUserOrGroupKey = defaultCSCaseEntry.Subject.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.Subject.MustBeUserKey = defaultCSCaseEntry.Subject.MustBeUserKey;
		   pDefaultCSCaseEntry.Subject.MaximumCharacters = defaultCSCaseEntry.Subject.MaximumCharacters;
		   pDefaultCSCaseEntry.Subject.MinimumCharacters = defaultCSCaseEntry.Subject.MinimumCharacters;
		   pDefaultCSCaseEntry.Subject.Value = defaultCSCaseEntry.Subject.Value;
		   pDefaultCSCaseEntry.Subject.Key = defaultCSCaseEntry.Subject.Key;
		   pDefaultCSCaseEntry.Subject.OptionListDefined = defaultCSCaseEntry.Subject.OptionListDefined;
		   pDefaultCSCaseEntry.Subject.OptionListExclusive = defaultCSCaseEntry.Subject.OptionListExclusive;
		   pDefaultCSCaseEntry.Subject.Mandatory = defaultCSCaseEntry.Subject.Mandatory;
		   pDefaultCSCaseEntry.Subject.OptionListId = defaultCSCaseEntry.Subject.OptionListId;
		   pDefaultCSCaseEntry.Subject.ResourceId = defaultCSCaseEntry.Subject.ResourceId;
		   pDefaultCSCaseEntry.Subject.FieldLabel = defaultCSCaseEntry.Subject.FieldLabel;
		   pDefaultCSCaseEntry.Subject.FieldName = defaultCSCaseEntry.Subject.FieldName;
		   pDefaultCSCaseEntry.Subject.Tag = defaultCSCaseEntry.Subject.Tag;
		   // ArticleNumber here is a text field of the case entry under the null-only rule, while
		   // ArticleAccessInsert applies a null-or-empty rule to its own ArticleNumber.
		   pDefaultCSCaseEntry.ArticleNumber.Modifiable = defaultCSCaseEntry.ArticleNumber.Modifiable;
		   pDefaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey = defaultCSCaseEntry.ArticleNumber.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ArticleNumber.MustBeUserKey = defaultCSCaseEntry.ArticleNumber.MustBeUserKey;
		   pDefaultCSCaseEntry.ArticleNumber.MaximumCharacters = defaultCSCaseEntry.ArticleNumber.MaximumCharacters;
		   pDefaultCSCaseEntry.ArticleNumber.MinimumCharacters = defaultCSCaseEntry.ArticleNumber.MinimumCharacters;
		   pDefaultCSCaseEntry.ArticleNumber.Value = defaultCSCaseEntry.ArticleNumber.Value;
		   pDefaultCSCaseEntry.ArticleNumber.Key = defaultCSCaseEntry.ArticleNumber.Key;
		   pDefaultCSCaseEntry.ArticleNumber.OptionListDefined = defaultCSCaseEntry.ArticleNumber.OptionListDefined;
		   pDefaultCSCaseEntry.ArticleNumber.OptionListExclusive = defaultCSCaseEntry.ArticleNumber.OptionListExclusive;
		   pDefaultCSCaseEntry.ArticleNumber.Mandatory = defaultCSCaseEntry.ArticleNumber.Mandatory;
		   pDefaultCSCaseEntry.ArticleNumber.OptionListId = defaultCSCaseEntry.ArticleNumber.OptionListId;
		   pDefaultCSCaseEntry.ArticleNumber.ResourceId = defaultCSCaseEntry.ArticleNumber.ResourceId;
		   pDefaultCSCaseEntry.ArticleNumber.FieldLabel = defaultCSCaseEntry.ArticleNumber.FieldLabel;
		   pDefaultCSCaseEntry.ArticleNumber.FieldName = defaultCSCaseEntry.ArticleNumber.FieldName;
		   pDefaultCSCaseEntry.ArticleNumber.Tag = defaultCSCaseEntry.ArticleNumber.Tag;
		   // NotifyFlag is returned as a numeric field with range limits, and nothing in this
		   // method restricts its value.
		   pDefaultCSCaseEntry.NotifyFlag.Value = defaultCSCaseEntry.NotifyFlag.Value;
		   pDefaultCSCaseEntry.NotifyFlag.MaximumValue = defaultCSCaseEntry.NotifyFlag.MaximumValue;
		   pDefaultCSCaseEntry.NotifyFlag.MinimumValue = defaultCSCaseEntry.NotifyFlag.MinimumValue;
		   pDefaultCSCaseEntry.NotifyFlag.Key = defaultCSCaseEntry.NotifyFlag.Key;
		   pDefaultCSCaseEntry.NotifyFlag.OptionListDefined = defaultCSCaseEntry.NotifyFlag.OptionListDefined;
		   pDefaultCSCaseEntry.NotifyFlag.OptionListExclusive = defaultCSCaseEntry.NotifyFlag.OptionListExclusive;
		   pDefaultCSCaseEntry.NotifyFlag.Mandatory = defaultCSCaseEntry.NotifyFlag.Mandatory;
		   pDefaultCSCaseEntry.NotifyFlag.OptionListId = defaultCSCaseEntry.NotifyFlag.OptionListId;
		   pDefaultCSCaseEntry.NotifyFlag.ResourceId = defaultCSCaseEntry.NotifyFlag.ResourceId;
		   pDefaultCSCaseEntry.NotifyFlag.Modifiable = defaultCSCaseEntry.NotifyFlag.Modifiable;
		   pDefaultCSCaseEntry.NotifyFlag.FieldLabel = defaultCSCaseEntry.NotifyFlag.FieldLabel;
		   pDefaultCSCaseEntry.NotifyFlag.FieldName = defaultCSCaseEntry.NotifyFlag.FieldName;
		   pDefaultCSCaseEntry.NotifyFlag.Tag = defaultCSCaseEntry.NotifyFlag.Tag;
		   // BillingRate and BillableTime are decimal fields like Fee, and they return
		   // DecimalPlaces ahead of their range limits.
		   pDefaultCSCaseEntry.BillingRate.DecimalPlaces = defaultCSCaseEntry.BillingRate.DecimalPlaces;
		   pDefaultCSCaseEntry.BillingRate.MaximumValue = defaultCSCaseEntry.BillingRate.MaximumValue;
		   pDefaultCSCaseEntry.BillingRate.MinimumValue = defaultCSCaseEntry.BillingRate.MinimumValue;
		   // BillingRate.Value is echoed from the entry with no rounding applied here.
		   pDefaultCSCaseEntry.BillingRate.Value = defaultCSCaseEntry.BillingRate.Value;
		   pDefaultCSCaseEntry.BillingRate.Key = defaultCSCaseEntry.BillingRate.Key;
		   pDefaultCSCaseEntry.BillingRate.OptionListDefined = defaultCSCaseEntry.BillingRate.OptionListDefined;
		   pDefaultCSCaseEntry.BillingRate.OptionListExclusive = defaultCSCaseEntry.BillingRate.OptionListExclusive;
		   pDefaultCSCaseEntry.BillingRate.Mandatory = defaultCSCaseEntry.BillingRate.Mandatory;
		   pDefaultCSCaseEntry.BillingRate.OptionListId = defaultCSCaseEntry.BillingRate.OptionListId;
		   pDefaultCSCaseEntry.BillingRate.ResourceId = defaultCSCaseEntry.BillingRate.ResourceId;
		   pDefaultCSCaseEntry.BillingRate.Modifiable = defaultCSCaseEntry.BillingRate.Modifiable;
		   pDefaultCSCaseEntry.BillingRate.FieldLabel = defaultCSCaseEntry.BillingRate.FieldLabel;
		   pDefaultCSCaseEntry.BillingRate.FieldName = defaultCSCaseEntry.BillingRate.FieldName;
		   pDefaultCSCaseEntry.BillingRate.Tag = defaultCSCaseEntry.BillingRate.Tag;
		   pDefaultCSCaseEntry.BillableTime.DecimalPlaces = defaultCSCaseEntry.BillableTime.DecimalPlaces;
		   pDefaultCSCaseEntry.BillableTime.MaximumValue = defaultCSCaseEntry.BillableTime.MaximumValue;
		   pDefaultCSCaseEntry.BillableTime.MinimumValue = defaultCSCaseEntry.BillableTime.MinimumValue;
		   // BillableTime.Value is the stored amount. The caller's value was copied in as sent
		   // when the field was modifiable.
		   pDefaultCSCaseEntry.BillableTime.Value = defaultCSCaseEntry.BillableTime.Value;
		   pDefaultCSCaseEntry.BillableTime.Key = defaultCSCaseEntry.BillableTime.Key;
		   pDefaultCSCaseEntry.BillableTime.OptionListDefined = defaultCSCaseEntry.BillableTime.OptionListDefined;
		   pDefaultCSCaseEntry.BillableTime.OptionListExclusive = defaultCSCaseEntry.BillableTime.OptionListExclusive;
		   pDefaultCSCaseEntry.BillableTime.Mandatory = defaultCSCaseEntry.BillableTime.Mandatory;
		   pDefaultCSCaseEntry.BillableTime.OptionListId = defaultCSCaseEntry.BillableTime.OptionListId;
		   pDefaultCSCaseEntry.BillableTime.ResourceId = defaultCSCaseEntry.BillableTime.ResourceId;
		   pDefaultCSCaseEntry.BillableTime.Modifiable = defaultCSCaseEntry.BillableTime.Modifiable;
		   pDefaultCSCaseEntry.BillableTime.FieldLabel = defaultCSCaseEntry.BillableTime.FieldLabel;
		   pDefaultCSCaseEntry.BillableTime.FieldName = defaultCSCaseEntry.BillableTime.FieldName;
		   pDefaultCSCaseEntry.BillableTime.Tag = defaultCSCaseEntry.BillableTime.Tag;
		   // Priority through FeeType are numeric fields, each with its own OptionListId. The name
		   // fields further down are separate members copied on their own, so these and the name
		   // fields are not checked against each other here.
		   pDefaultCSCaseEntry.Priority.Value = defaultCSCaseEntry.Priority.Value;
		   pDefaultCSCaseEntry.Priority.MaximumValue = defaultCSCaseEntry.Priority.MaximumValue;
		   pDefaultCSCaseEntry.Priority.MinimumValue = defaultCSCaseEntry.Priority.MinimumValue;
		   pDefaultCSCaseEntry.Priority.Key = defaultCSCaseEntry.Priority.Key;
		   pDefaultCSCaseEntry.Priority.OptionListDefined = defaultCSCaseEntry.Priority.OptionListDefined;
		   pDefaultCSCaseEntry.Priority.OptionListExclusive = defaultCSCaseEntry.Priority.OptionListExclusive;
		   pDefaultCSCaseEntry.Priority.Mandatory = defaultCSCaseEntry.Priority.Mandatory;
		   // Priority.OptionListId is returned per field, but nothing here looks the value up in
		   // that list.
		   pDefaultCSCaseEntry.Priority.OptionListId = defaultCSCaseEntry.Priority.OptionListId;
		   pDefaultCSCaseEntry.Priority.ResourceId = defaultCSCaseEntry.Priority.ResourceId;
		   pDefaultCSCaseEntry.Priority.Modifiable = defaultCSCaseEntry.Priority.Modifiable;
		   pDefaultCSCaseEntry.Priority.FieldLabel = defaultCSCaseEntry.Priority.FieldLabel;
		   pDefaultCSCaseEntry.Priority.FieldName = defaultCSCaseEntry.Priority.FieldName;
		   pDefaultCSCaseEntry.Priority.Tag = defaultCSCaseEntry.Priority.Tag;
		   // Severity is returned with the same thirteen members as Priority.
		   pDefaultCSCaseEntry.Severity.Value = defaultCSCaseEntry.Severity.Value;
		   pDefaultCSCaseEntry.Severity.MaximumValue = defaultCSCaseEntry.Severity.MaximumValue;
		   pDefaultCSCaseEntry.Severity.MinimumValue = defaultCSCaseEntry.Severity.MinimumValue;
		   pDefaultCSCaseEntry.Severity.Key = defaultCSCaseEntry.Severity.Key;
		   pDefaultCSCaseEntry.Severity.OptionListDefined = defaultCSCaseEntry.Severity.OptionListDefined;
		   pDefaultCSCaseEntry.Severity.OptionListExclusive = defaultCSCaseEntry.Severity.OptionListExclusive;
		   pDefaultCSCaseEntry.Severity.Mandatory = defaultCSCaseEntry.Severity.Mandatory;
		   pDefaultCSCaseEntry.Severity.OptionListId = defaultCSCaseEntry.Severity.OptionListId;
		   pDefaultCSCaseEntry.Severity.ResourceId = defaultCSCaseEntry.Severity.ResourceId;
		   pDefaultCSCaseEntry.Severity.Modifiable = defaultCSCaseEntry.Severity.Modifiable;
		   pDefaultCSCaseEntry.Severity.FieldLabel = defaultCSCaseEntry.Severity.FieldLabel;
		   pDefaultCSCaseEntry.Severity.FieldName = defaultCSCaseEntry.Severity.FieldName;
		   pDefaultCSCaseEntry.Severity.Tag = defaultCSCaseEntry.Severity.Tag;
		   // Type, Reason, Origin, Queue, Category and Product repeat the same thirteen-member
		   // pattern.
		   pDefaultCSCaseEntry.Type.Value = defaultCSCaseEntry.Type.Value;
		   pDefaultCSCaseEntry.Type.MaximumValue = defaultCSCaseEntry.Type.MaximumValue;
		   pDefaultCSCaseEntry.Type.MinimumValue = defaultCSCaseEntry.Type.MinimumValue;
		   pDefaultCSCaseEntry.Type.Key = defaultCSCaseEntry.Type.Key;
		   pDefaultCSCaseEntry.Type.OptionListDefined = defaultCSCaseEntry.Type.OptionListDefined;
		   pDefaultCSCaseEntry.Type.OptionListExclusive = defaultCSCaseEntry.Type.OptionListExclusive;
		   pDefaultCSCaseEntry.Type.Mandatory = defaultCSCaseEntry.Type.Mandatory;
		   pDefaultCSCaseEntry.Type.OptionListId = defaultCSCaseEntry.Type.OptionListId;
		   pDefaultCSCaseEntry.Type.ResourceId = defaultCSCaseEntry.Type.ResourceId;
		   pDefaultCSCaseEntry.Type.Modifiable = defaultCSCaseEntry.Type.Modifiable;
		   pDefaultCSCaseEntry.Type.FieldLabel = defaultCSCaseEntry.Type.FieldLabel;
		   pDefaultCSCaseEntry.Type.FieldName = defaultCSCaseEntry.Type.FieldName;
		   pDefaultCSCaseEntry.Type.Tag = defaultCSCaseEntry.Type.Tag;
		   pDefaultCSCaseEntry.Reason.Value = defaultCSCaseEntry.Reason.Value;
		   pDefaultCSCaseEntry.Reason.MaximumValue = defaultCSCaseEntry.Reason.MaximumValue;
		   pDefaultCSCaseEntry.Reason.MinimumValue = defaultCSCaseEntry.Reason.MinimumValue;
		   pDefaultCSCaseEntry.Reason.Key = defaultCSCaseEntry.Reason.Key;
		   pDefaultCSCaseEntry.Reason.OptionListDefined = defaultCSCaseEntry.Reason.OptionListDefined;
		   pDefaultCSCaseEntry.Reason.OptionListExclusive = defaultCSCaseEntry.Reason.OptionListExclusive;
		   pDefaultCSCaseEntry.Reason.Mandatory = defaultCSCaseEntry.Reason.Mandatory;
		   pDefaultCSCaseEntry.Reason.OptionListId = defaultCSCaseEntry.Reason.OptionListId;
		   pDefaultCSCaseEntry.Reason.ResourceId = defaultCSCaseEntry.Reason.ResourceId;
		   pDefaultCSCaseEntry.Reason.Modifiable = defaultCSCaseEntry.Reason.Modifiable;
		   pDefaultCSCaseEntry.Reason.FieldLabel = defaultCSCaseEntry.Reason.FieldLabel;
		   pDefaultCSCaseEntry.Reason.FieldName = defaultCSCaseEntry.Reason.FieldName;
		   pDefaultCSCaseEntry.Reason.Tag = defaultCSCaseEntry.Reason.Tag;
		   pDefaultCSCaseEntry.Origin.Value = defaultCSCaseEntry.Origin.Value;
		   pDefaultCSCaseEntry.Origin.MaximumValue = defaultCSCaseEntry.Origin.MaximumValue;
		   pDefaultCSCaseEntry.Origin.MinimumValue = defaultCSCaseEntry.Origin.MinimumValue;
		   pDefaultCSCaseEntry.Origin.Key = defaultCSCaseEntry.Origin.Key;
		   pDefaultCSCaseEntry.Origin.OptionListDefined = defaultCSCaseEntry.Origin.OptionListDefined;
		   pDefaultCSCaseEntry.Origin.OptionListExclusive = defaultCSCaseEntry.Origin.OptionListExclusive;
		   pDefaultCSCaseEntry.Origin.Mandatory = defaultCSCaseEntry.Origin.Mandatory;
		   pDefaultCSCaseEntry.Origin.OptionListId = defaultCSCaseEntry.Origin.OptionListId;
		   pDefaultCSCaseEntry.Origin.ResourceId = defaultCSCaseEntry.Origin.ResourceId;
		   pDefaultCSCaseEntry.Origin.Modifiable = defaultCSCaseEntry.Origin.Modifiable;
		   pDefaultCSCaseEntry.Origin.FieldLabel = defaultCSCaseEntry.Origin.FieldLabel;
		   pDefaultCSCaseEntry.Origin.FieldName = defaultCSCaseEntry.Origin.FieldName;
		   pDefaultCSCaseEntry.Origin.Tag = defaultCSCaseEntry.Origin.Tag;
		   // Queue.Value is echoed from the entry. Because the input was unguarded, it equals the
		   // caller's value when the field was modifiable, unless the save changed it.
		   pDefaultCSCaseEntry.Queue.Value = defaultCSCaseEntry.Queue.Value;
		   pDefaultCSCaseEntry.Queue.MaximumValue = defaultCSCaseEntry.Queue.MaximumValue;
		   pDefaultCSCaseEntry.Queue.MinimumValue = defaultCSCaseEntry.Queue.MinimumValue;
		   pDefaultCSCaseEntry.Queue.Key = defaultCSCaseEntry.Queue.Key;
		   pDefaultCSCaseEntry.Queue.OptionListDefined = defaultCSCaseEntry.Queue.OptionListDefined;
		   pDefaultCSCaseEntry.Queue.OptionListExclusive = defaultCSCaseEntry.Queue.OptionListExclusive;
		   pDefaultCSCaseEntry.Queue.Mandatory = defaultCSCaseEntry.Queue.Mandatory;
		   pDefaultCSCaseEntry.Queue.OptionListId = defaultCSCaseEntry.Queue.OptionListId;
		   pDefaultCSCaseEntry.Queue.ResourceId = defaultCSCaseEntry.Queue.ResourceId;
		   pDefaultCSCaseEntry.Queue.Modifiable = defaultCSCaseEntry.Queue.Modifiable;
		   pDefaultCSCaseEntry.Queue.FieldLabel = defaultCSCaseEntry.Queue.FieldLabel;
		   pDefaultCSCaseEntry.Queue.FieldName = defaultCSCaseEntry.Queue.FieldName;
		   pDefaultCSCaseEntry.Queue.Tag = defaultCSCaseEntry.Queue.Tag;
		   pDefaultCSCaseEntry.Category.Value = defaultCSCaseEntry.Category.Value;
		   pDefaultCSCaseEntry.Category.MaximumValue = defaultCSCaseEntry.Category.MaximumValue;
		   pDefaultCSCaseEntry.Category.MinimumValue = defaultCSCaseEntry.Category.MinimumValue;
		   pDefaultCSCaseEntry.Category.Key = defaultCSCaseEntry.Category.Key;
		   pDefaultCSCaseEntry.Category.OptionListDefined = defaultCSCaseEntry.Category.OptionListDefined;
		   pDefaultCSCaseEntry.Category.OptionListExclusive = defaultCSCaseEntry.Category.OptionListExclusive;
		   pDefaultCSCaseEntry.Category.Mandatory = defaultCSCaseEntry.Category.Mandatory;
		   pDefaultCSCaseEntry.Category.OptionListId = defaultCSCaseEntry.Category.OptionListId;
		   pDefaultCSCaseEntry.Category.ResourceId = defaultCSCaseEntry.Category.ResourceId;
		   pDefaultCSCaseEntry.Category.Modifiable = defaultCSCaseEntry.Category.Modifiable;
		   pDefaultCSCaseEntry.Category.FieldLabel = defaultCSCaseEntry.Category.FieldLabel;
		   pDefaultCSCaseEntry.Category.FieldName = defaultCSCaseEntry.Category.FieldName;
		   pDefaultCSCaseEntry.Category.Tag = defaultCSCaseEntry.Category.Tag;
		   // Product's value is returned as the entry holds it, and ProductName is a separate text
		   // field returned further down.
		   pDefaultCSCaseEntry.Product.Value = defaultCSCaseEntry.Product.Value;
		   pDefaultCSCaseEntry.Product.MaximumValue = defaultCSCaseEntry.Product.MaximumValue;
		   pDefaultCSCaseEntry.Product.MinimumValue = defaultCSCaseEntry.Product.MinimumValue;
		   pDefaultCSCaseEntry.Product.Key = defaultCSCaseEntry.Product.Key;
		   pDefaultCSCaseEntry.Product.OptionListDefined = defaultCSCaseEntry.Product.OptionListDefined;
		   pDefaultCSCaseEntry.Product.OptionListExclusive = defaultCSCaseEntry.Product.OptionListExclusive;
		   pDefaultCSCaseEntry.Product.Mandatory = defaultCSCaseEntry.Product.Mandatory;
		   pDefaultCSCaseEntry.Product.OptionListId = defaultCSCaseEntry.Product.OptionListId;
		   pDefaultCSCaseEntry.Product.ResourceId = defaultCSCaseEntry.Product.ResourceId;
		   pDefaultCSCaseEntry.Product.Modifiable = defaultCSCaseEntry.Product.Modifiable;
		   pDefaultCSCaseEntry.Product.FieldLabel = defaultCSCaseEntry.Product.FieldLabel;
		   pDefaultCSCaseEntry.Product.FieldName = defaultCSCaseEntry.Product.FieldName;
		   pDefaultCSCaseEntry.Product.Tag = defaultCSCaseEntry.Product.Tag;
		   // FeeType is the last numeric option field, and the text name fields begin after it.
		   pDefaultCSCaseEntry.FeeType.Value = defaultCSCaseEntry.FeeType.Value;
		   pDefaultCSCaseEntry.FeeType.MaximumValue = defaultCSCaseEntry.FeeType.MaximumValue;
		   pDefaultCSCaseEntry.FeeType.MinimumValue = defaultCSCaseEntry.FeeType.MinimumValue;
		   pDefaultCSCaseEntry.FeeType.Key = defaultCSCaseEntry.FeeType.Key;
		   pDefaultCSCaseEntry.FeeType.OptionListDefined = defaultCSCaseEntry.FeeType.OptionListDefined;
		   pDefaultCSCaseEntry.FeeType.OptionListExclusive = defaultCSCaseEntry.FeeType.OptionListExclusive;
		   pDefaultCSCaseEntry.FeeType.Mandatory = defaultCSCaseEntry.FeeType.Mandatory;
		   pDefaultCSCaseEntry.FeeType.OptionListId = defaultCSCaseEntry.FeeType.OptionListId;
		   pDefaultCSCaseEntry.FeeType.ResourceId = defaultCSCaseEntry.FeeType.ResourceId;
		   pDefaultCSCaseEntry.FeeType.Modifiable = defaultCSCaseEntry.FeeType.Modifiable;
		   pDefaultCSCaseEntry.FeeType.FieldLabel = defaultCSCaseEntry.FeeType.FieldLabel;
		   pDefaultCSCaseEntry.FeeType.FieldName = defaultCSCaseEntry.FeeType.FieldName;
		   pDefaultCSCaseEntry.FeeType.Tag = defaultCSCaseEntry.FeeType.Tag;
		   // From TypeName through SolutionName every field is a text field. A name sent as null
		   // was left at the entry's default above, so the names returned need not match the
		   // caller's input.
		   pDefaultCSCaseEntry.TypeName.Modifiable = defaultCSCaseEntry.TypeName.Modifiable;
		   pDefaultCSCaseEntry.TypeName.MustBeUserOrGroupKey = defaultCSCaseEntry.TypeName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.TypeName.MustBeUserKey = defaultCSCaseEntry.TypeName.MustBeUserKey;
		   pDefaultCSCaseEntry.TypeName.MaximumCharacters = defaultCSCaseEntry.TypeName.MaximumCharacters;
		   pDefaultCSCaseEntry.TypeName.MinimumCharacters = defaultCSCaseEntry.TypeName.MinimumCharacters;
		   // TypeName.Value is the stored name, set independently of Type.Value earlier in the
		   // list.
		   pDefaultCSCaseEntry.TypeName.Value = defaultCSCaseEntry.TypeName.Value;
		   pDefaultCSCaseEntry.TypeName.Key = defaultCSCaseEntry.TypeName.Key;
		   pDefaultCSCaseEntry.TypeName.OptionListDefined = defaultCSCaseEntry.TypeName.OptionListDefined;
		   pDefaultCSCaseEntry.TypeName.OptionListExclusive = defaultCSCaseEntry.TypeName.OptionListExclusive;
		   pDefaultCSCaseEntry.TypeName.Mandatory = defaultCSCaseEntry.TypeName.Mandatory;
		   pDefaultCSCaseEntry.TypeName.OptionListId = defaultCSCaseEntry.TypeName.OptionListId;
		   pDefaultCSCaseEntry.TypeName.ResourceId = defaultCSCaseEntry.TypeName.ResourceId;
		   pDefaultCSCaseEntry.TypeName.FieldLabel = defaultCSCaseEntry.TypeName.FieldLabel;
		   pDefaultCSCaseEntry.TypeName.FieldName = defaultCSCaseEntry.TypeName.FieldName;
		   pDefaultCSCaseEntry.TypeName.Tag = defaultCSCaseEntry.TypeName.Tag;
		   pDefaultCSCaseEntry.ReasonName.Modifiable = defaultCSCaseEntry.ReasonName.Modifiable;
		   pDefaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey = defaultCSCaseEntry.ReasonName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ReasonName.MustBeUserKey = defaultCSCaseEntry.ReasonName.MustBeUserKey;
		   pDefaultCSCaseEntry.ReasonName.MaximumCharacters = defaultCSCaseEntry.ReasonName.MaximumCharacters;
		   pDefaultCSCaseEntry.ReasonName.MinimumCharacters = defaultCSCaseEntry.ReasonName.MinimumCharacters;
		   // ReasonName.Value comes back from the entry, and it is empty if an empty string was
		   // sent and accepted.
		   pDefaultCSCaseEntry.ReasonName.Value = defaultCSCaseEntry.ReasonName.Value;
		   pDefaultCSCaseEntry.ReasonName.Key = defaultCSCaseEntry.ReasonName.Key;
		   pDefaultCSCaseEntry.ReasonName.OptionListDefined = defaultCSCaseEntry.ReasonName.OptionListDefined;
		   pDefaultCSCaseEntry.ReasonName.OptionListExclusive = defaultCSCaseEntry.ReasonName.OptionListExclusive;
		   pDefaultCSCaseEntry.ReasonName.Mandatory = defaultCSCaseEntry.ReasonName.Mandatory;
		   pDefaultCSCaseEntry.ReasonName.OptionListId = defaultCSCaseEntry.ReasonName.OptionListId;
		   pDefaultCSCaseEntry.ReasonName.ResourceId = defaultCSCaseEntry.ReasonName.ResourceId;
		   pDefaultCSCaseEntry.ReasonName.FieldLabel = defaultCSCaseEntry.ReasonName.FieldLabel;
		   pDefaultCSCaseEntry.ReasonName.FieldName = defaultCSCaseEntry.ReasonName.FieldName;
		   pDefaultCSCaseEntry.ReasonName.Tag = defaultCSCaseEntry.ReasonName.Tag;
		   pDefaultCSCaseEntry.OriginName.Modifiable = defaultCSCaseEntry.OriginName.Modifiable;
		   pDefaultCSCaseEntry.OriginName.MustBeUserOrGroupKey = defaultCSCaseEntry.OriginName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.OriginName.MustBeUserKey = defaultCSCaseEntry.OriginName.MustBeUserKey;
		   pDefaultCSCaseEntry.OriginName.MaximumCharacters = defaultCSCaseEntry.OriginName.MaximumCharacters;
		   pDefaultCSCaseEntry.OriginName.MinimumCharacters = defaultCSCaseEntry.OriginName.MinimumCharacters;
		   // OriginName returns the same fifteen text-field members as TypeName.
		   pDefaultCSCaseEntry.OriginName.Value = defaultCSCaseEntry.OriginName.Value;
		   pDefaultCSCaseEntry.OriginName.Key = defaultCSCaseEntry.OriginName.Key;
		   pDefaultCSCaseEntry.OriginName.OptionListDefined = defaultCSCaseEntry.OriginName.OptionListDefined;
		   pDefaultCSCaseEntry.OriginName.OptionListExclusive = defaultCSCaseEntry.OriginName.OptionListExclusive;
		   pDefaultCSCaseEntry.OriginName.Mandatory = defaultCSCaseEntry.OriginName.Mandatory;
		   pDefaultCSCaseEntry.OriginName.OptionListId = defaultCSCaseEntry.OriginName.OptionListId;
		   pDefaultCSCaseEntry.OriginName.ResourceId = defaultCSCaseEntry.OriginName.ResourceId;
		   pDefaultCSCaseEntry.OriginName.FieldLabel = defaultCSCaseEntry.OriginName.FieldLabel;
		   pDefaultCSCaseEntry.OriginName.FieldName = defaultCSCaseEntry.OriginName.FieldName;
		   pDefaultCSCaseEntry.OriginName.Tag = defaultCSCaseEntry.OriginName.Tag;
		   pDefaultCSCaseEntry.QueueName.Modifiable = defaultCSCaseEntry.QueueName.Modifiable;
		   pDefaultCSCaseEntry.QueueName.MustBeUserOrGroupKey = defaultCSCaseEntry.QueueName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.QueueName.MustBeUserKey = defaultCSCaseEntry.QueueName.MustBeUserKey;
		   pDefaultCSCaseEntry.QueueName.MaximumCharacters = defaultCSCaseEntry.QueueName.MaximumCharacters;
		   pDefaultCSCaseEntry.QueueName.MinimumCharacters = defaultCSCaseEntry.QueueName.MinimumCharacters;
		   pDefaultCSCaseEntry.QueueName.Value = defaultCSCaseEntry.QueueName.Value;
		   pDefaultCSCaseEntry.QueueName.Key = defaultCSCaseEntry.QueueName.Key;
		   pDefaultCSCaseEntry.QueueName.OptionListDefined = defaultCSCaseEntry.QueueName.OptionListDefined;
		   pDefaultCSCaseEntry.QueueName.OptionListExclusive = defaultCSCaseEntry.QueueName.OptionListExclusive;
		   pDefaultCSCaseEntry.QueueName.Mandatory = defaultCSCaseEntry.QueueName.Mandatory;
		   pDefaultCSCaseEntry.QueueName.OptionListId = defaultCSCaseEntry.QueueName.OptionListId;
		   pDefaultCSCaseEntry.QueueName.ResourceId = defaultCSCaseEntry.QueueName.ResourceId;
		   pDefaultCSCaseEntry.QueueName.FieldLabel = defaultCSCaseEntry.QueueName.FieldLabel;
		   pDefaultCSCaseEntry.QueueName.FieldName = defaultCSCaseEntry.QueueName.FieldName;
		   pDefaultCSCaseEntry.QueueName.Tag = defaultCSCaseEntry.QueueName.Tag;
		   pDefaultCSCaseEntry.ProductName.Modifiable = defaultCSCaseEntry.ProductName.Modifiable;
		   pDefaultCSCaseEntry.ProductName.MustBeUserOrGroupKey = defaultCSCaseEntry.ProductName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ProductName.MustBeUserKey = defaultCSCaseEntry.ProductName.MustBeUserKey;
		   pDefaultCSCaseEntry.ProductName.MaximumCharacters = defaultCSCaseEntry.ProductName.MaximumCharacters;
		   pDefaultCSCaseEntry.ProductName.MinimumCharacters = defaultCSCaseEntry.ProductName.MinimumCharacters;
		   // ProductName.Value is the stored text, while Product's numeric value was returned
		   // separately above.
		   pDefaultCSCaseEntry.ProductName.Value = defaultCSCaseEntry.ProductName.Value;
		   pDefaultCSCaseEntry.ProductName.Key = defaultCSCaseEntry.ProductName.Key;
		   pDefaultCSCaseEntry.ProductName.OptionListDefined = defaultCSCaseEntry.ProductName.OptionListDefined;
		   pDefaultCSCaseEntry.ProductName.OptionListExclusive = defaultCSCaseEntry.ProductName.OptionListExclusive;
		   pDefaultCSCaseEntry.ProductName.Mandatory = defaultCSCaseEntry.ProductName.Mandatory;
		   pDefaultCSCaseEntry.ProductName.OptionListId = defaultCSCaseEntry.ProductName.OptionListId;
		   pDefaultCSCaseEntry.ProductName.ResourceId = defaultCSCaseEntry.ProductName.ResourceId;
		   pDefaultCSCaseEntry.ProductName.FieldLabel = defaultCSCaseEntry.ProductName.FieldLabel;
		   pDefaultCSCaseEntry.ProductName.FieldName = defaultCSCaseEntry.ProductName.FieldName;
		   pDefaultCSCaseEntry.ProductName.Tag = defaultCSCaseEntry.ProductName.Tag;
		   pDefaultCSCaseEntry.CategoryName.Modifiable = defaultCSCaseEntry.CategoryName.Modifiable;
		   pDefaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey = defaultCSCaseEntry.CategoryName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.CategoryName.MustBeUserKey = defaultCSCaseEntry.CategoryName.MustBeUserKey;
		   pDefaultCSCaseEntry.CategoryName.MaximumCharacters = defaultCSCaseEntry.CategoryName.MaximumCharacters;
		   pDefaultCSCaseEntry.CategoryName.MinimumCharacters = defaultCSCaseEntry.CategoryName.MinimumCharacters;
		   pDefaultCSCaseEntry.CategoryName.Value = defaultCSCaseEntry.CategoryName.Value;
		   pDefaultCSCaseEntry.CategoryName.Key = defaultCSCaseEntry.CategoryName.Key;
		   pDefaultCSCaseEntry.CategoryName.OptionListDefined = defaultCSCaseEntry.CategoryName.OptionListDefined;
		   pDefaultCSCaseEntry.CategoryName.OptionListExclusive = defaultCSCaseEntry.CategoryName.OptionListExclusive;
		   pDefaultCSCaseEntry.CategoryName.Mandatory = defaultCSCaseEntry.CategoryName.Mandatory;
		   pDefaultCSCaseEntry.CategoryName.OptionListId = defaultCSCaseEntry.CategoryName.OptionListId;
		   pDefaultCSCaseEntry.CategoryName.ResourceId = defaultCSCaseEntry.CategoryName.ResourceId;
		   pDefaultCSCaseEntry.CategoryName.FieldLabel = defaultCSCaseEntry.CategoryName.FieldLabel;
		   pDefaultCSCaseEntry.CategoryName.FieldName = defaultCSCaseEntry.CategoryName.FieldName;
		   pDefaultCSCaseEntry.CategoryName.Tag = defaultCSCaseEntry.CategoryName.Tag;
		   pDefaultCSCaseEntry.FeeTypeName.Modifiable = defaultCSCaseEntry.FeeTypeName.Modifiable;
		   pDefaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey = defaultCSCaseEntry.FeeTypeName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.FeeTypeName.MustBeUserKey = defaultCSCaseEntry.FeeTypeName.MustBeUserKey;
		   pDefaultCSCaseEntry.FeeTypeName.MaximumCharacters = defaultCSCaseEntry.FeeTypeName.MaximumCharacters;
		   pDefaultCSCaseEntry.FeeTypeName.MinimumCharacters = defaultCSCaseEntry.FeeTypeName.MinimumCharacters;
		   // FeeTypeName.Value is not derived from FeeType.Value in this method, because each is
		   // copied from its own field.
		   pDefaultCSCaseEntry.FeeTypeName.Value = defaultCSCaseEntry.FeeTypeName.Value;
		   pDefaultCSCaseEntry.FeeTypeName.Key = defaultCSCaseEntry.FeeTypeName.Key;
		   pDefaultCSCaseEntry.FeeTypeName.OptionListDefined = defaultCSCaseEntry.FeeTypeName.OptionListDefined;
		   pDefaultCSCaseEntry.FeeTypeName.OptionListExclusive = defaultCSCaseEntry.FeeTypeName.OptionListExclusive;
		   pDefaultCSCaseEntry.FeeTypeName.Mandatory = defaultCSCaseEntry.FeeTypeName.Mandatory;
		   pDefaultCSCaseEntry.FeeTypeName.OptionListId = defaultCSCaseEntry.FeeTypeName.OptionListId;
		   pDefaultCSCaseEntry.FeeTypeName.ResourceId = defaultCSCaseEntry.FeeTypeName.ResourceId;
		   pDefaultCSCaseEntry.FeeTypeName.FieldLabel = defaultCSCaseEntry.FeeTypeName.FieldLabel;
		   pDefaultCSCaseEntry.FeeTypeName.FieldName = defaultCSCaseEntry.FeeTypeName.FieldName;
		   pDefaultCSCaseEntry.FeeTypeName.Tag = defaultCSCaseEntry.FeeTypeName.Tag;
		   // ParentName is returned as a text field, and the entry-level ParentKey comes back on
		   // its own below.
		   pDefaultCSCaseEntry.ParentName.Modifiable = defaultCSCaseEntry.ParentName.Modifiable;
		   pDefaultCSCaseEntry.ParentName.MustBeUserOrGroupKey = defaultCSCaseEntry.ParentName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ParentName.MustBeUserKey = defaultCSCaseEntry.ParentName.MustBeUserKey;
		   pDefaultCSCaseEntry.ParentName.MaximumCharacters = defaultCSCaseEntry.ParentName.MaximumCharacters;
		   pDefaultCSCaseEntry.ParentName.MinimumCharacters = defaultCSCaseEntry.ParentName.MinimumCharacters;
		   pDefaultCSCaseEntry.ParentName.Value = defaultCSCaseEntry.ParentName.Value;
		   pDefaultCSCaseEntry.ParentName.Key = defaultCSCaseEntry.ParentName.Key;
		   pDefaultCSCaseEntry.ParentName.OptionListDefined = defaultCSCaseEntry.ParentName.OptionListDefined;
		   pDefaultCSCaseEntry.ParentName.OptionListExclusive = defaultCSCaseEntry.ParentName.OptionListExclusive;
		   pDefaultCSCaseEntry.ParentName.Mandatory = defaultCSCaseEntry.ParentName.Mandatory;
		   pDefaultCSCaseEntry.ParentName.OptionListId = defaultCSCaseEntry.ParentName.OptionListId;
		   pDefaultCSCaseEntry.ParentName.ResourceId = defaultCSCaseEntry.ParentName.ResourceId;
		   pDefaultCSCaseEntry.ParentName.FieldLabel = defaultCSCaseEntry.ParentName.FieldLabel;
		   pDefaultCSCaseEntry.ParentName.FieldName = defaultCSCaseEntry.ParentName.FieldName;
		   pDefaultCSCaseEntry.ParentName.Tag = defaultCSCaseEntry.ParentName.Tag;
		   // ContactName.Value is read from its own field in the saved entry, and this method does
		   // not derive it from ContactKey.
		   pDefaultCSCaseEntry.ContactName.Modifiable = defaultCSCaseEntry.ContactName.Modifiable;
		   pDefaultCSCaseEntry.ContactName.MustBeUserOrGroupKey = defaultCSCaseEntry.ContactName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ContactName.MustBeUserKey = defaultCSCaseEntry.ContactName.MustBeUserKey;
		   pDefaultCSCaseEntry.ContactName.MaximumCharacters = defaultCSCaseEntry.ContactName.MaximumCharacters;
		   pDefaultCSCaseEntry.ContactName.MinimumCharacters = defaultCSCaseEntry.ContactName.MinimumCharacters;
		   pDefaultCSCaseEntry.ContactName.Value = defaultCSCaseEntry.ContactName.Value;
		   pDefaultCSCaseEntry.ContactName.Key = defaultCSCaseEntry.ContactName.Key;
		   pDefaultCSCaseEntry.ContactName.OptionListDefined = defaultCSCaseEntry.ContactName.OptionListDefined;
		   pDefaultCSCaseEntry.ContactName.OptionListExclusive = defaultCSCaseEntry.ContactName.OptionListExclusive;
		   pDefaultCSCaseEntry.ContactName.Mandatory = defaultCSCaseEntry.ContactName.Mandatory;
		   pDefaultCSCaseEntry.ContactName.OptionListId = defaultCSCaseEntry.ContactName.OptionListId;
		   pDefaultCSCaseEntry.ContactName.ResourceId = defaultCSCaseEntry.ContactName.ResourceId;
		   pDefaultCSCaseEntry.ContactName.FieldLabel = defaultCSCaseEntry.ContactName.FieldLabel;
		   pDefaultCSCaseEntry.ContactName.FieldName = defaultCSCaseEntry.ContactName.FieldName;
		   pDefaultCSCaseEntry.ContactName.Tag = defaultCSCaseEntry.ContactName.Tag;
		   pDefaultCSCaseEntry.SolutionName.Modifiable = defaultCSCaseEntry.SolutionName.Modifiable;
		   pDefaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey = defaultCSCaseEntry.SolutionName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.SolutionName.MustBeUserKey = defaultCSCaseEntry.SolutionName.MustBeUserKey;
		   pDefaultCSCaseEntry.SolutionName.MaximumCharacters = defaultCSCaseEntry.SolutionName.MaximumCharacters;
		   pDefaultCSCaseEntry.SolutionName.MinimumCharacters = defaultCSCaseEntry.SolutionName.MinimumCharacters;
		   pDefaultCSCaseEntry.SolutionName.Value = defaultCSCaseEntry.SolutionName.Value;
		   pDefaultCSCaseEntry.SolutionName.Key = defaultCSCaseEntry.SolutionName.Key;
		   pDefaultCSCaseEntry.SolutionName.OptionListDefined = defaultCSCaseEntry.SolutionName.OptionListDefined;
		   pDefaultCSCaseEntry.SolutionName.OptionListExclusive = defaultCSCaseEntry.SolutionName.OptionListExclusive;
		   pDefaultCSCaseEntry.SolutionName.Mandatory = defaultCSCaseEntry.SolutionName.Mandatory;
		   pDefaultCSCaseEntry.SolutionName.OptionListId = defaultCSCaseEntry.SolutionName.OptionListId;
		   pDefaultCSCaseEntry.SolutionName.ResourceId = defaultCSCaseEntry.SolutionName.ResourceId;
		   pDefaultCSCaseEntry.SolutionName.FieldLabel = defaultCSCaseEntry.SolutionName.FieldLabel;
		   pDefaultCSCaseEntry.SolutionName.FieldName = defaultCSCaseEntry.SolutionName.FieldName;
		   pDefaultCSCaseEntry.SolutionName.Tag = defaultCSCaseEntry.SolutionName.Tag;
		   // CaseAge comes back as a text field with character limits, while CaseAgeMinutes, next,
		   // comes back as a numeric field with range limits.
		   pDefaultCSCaseEntry.CaseAge.Modifiable = defaultCSCaseEntry.CaseAge.Modifiable;
		   pDefaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey = defaultCSCaseEntry.CaseAge.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.CaseAge.MustBeUserKey = defaultCSCaseEntry.CaseAge.MustBeUserKey;
		   pDefaultCSCaseEntry.CaseAge.MaximumCharacters = defaultCSCaseEntry.CaseAge.MaximumCharacters;
		   pDefaultCSCaseEntry.CaseAge.MinimumCharacters = defaultCSCaseEntry.CaseAge.MinimumCharacters;
		   pDefaultCSCaseEntry.CaseAge.Value = defaultCSCaseEntry.CaseAge.Value;
		   pDefaultCSCaseEntry.CaseAge.Key = defaultCSCaseEntry.CaseAge.Key;
		   pDefaultCSCaseEntry.CaseAge.OptionListDefined = defaultCSCaseEntry.CaseAge.OptionListDefined;
		   pDefaultCSCaseEntry.CaseAge.OptionListExclusive = defaultCSCaseEntry.CaseAge.OptionListExclusive;
		   pDefaultCSCaseEntry.CaseAge.Mandatory = defaultCSCaseEntry.CaseAge.Mandatory;
		   pDefaultCSCaseEntry.CaseAge.OptionListId = defaultCSCaseEntry.CaseAge.OptionListId;
		   pDefaultCSCaseEntry.CaseAge.ResourceId = defaultCSCaseEntry.CaseAge.ResourceId;
		   pDefaultCSCaseEntry.CaseAge.FieldLabel = defaultCSCaseEntry.CaseAge.FieldLabel;
		   pDefaultCSCaseEntry.CaseAge.FieldName = defaultCSCaseEntry.CaseAge.FieldName;
		   pDefaultCSCaseEntry.CaseAge.Tag = defaultCSCaseEntry.CaseAge.Tag;
		   // CaseAgeMinutes.Value was copied in as sent when modifiable, and it is echoed from the
		   // entry after the save.
		   pDefaultCSCaseEntry.CaseAgeMinutes.Value = defaultCSCaseEntry.CaseAgeMinutes.Value;
		   pDefaultCSCaseEntry.CaseAgeMinutes.MaximumValue = defaultCSCaseEntry.CaseAgeMinutes.MaximumValue;
		   pDefaultCSCaseEntry.CaseAgeMinutes.MinimumValue = defaultCSCaseEntry.CaseAgeMinutes.MinimumValue;
		   pDefaultCSCaseEntry.CaseAgeMinutes.Key = defaultCSCaseEntry.CaseAgeMinutes.Key;
		   pDefaultCSCaseEntry.CaseAgeMinutes.OptionListDefined = defaultCSCaseEntry.CaseAgeMinutes.OptionListDefined;
		   pDefaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive = defaultCSCaseEntry.CaseAgeMinutes.OptionListExclusive;
		   pDefaultCSCaseEntry.CaseAgeMinutes.Mandatory = defaultCSCaseEntry.CaseAgeMinutes.Mandatory;
		   pDefaultCSCaseEntry.CaseAgeMinutes.OptionListId = defaultCSCaseEntry.CaseAgeMinutes.OptionListId;
		   pDefaultCSCaseEntry.CaseAgeMinutes.ResourceId = defaultCSCaseEntry.CaseAgeMinutes.ResourceId;
		   pDefaultCSCaseEntry.CaseAgeMinutes.Modifiable = defaultCSCaseEntry.CaseAgeMinutes.Modifiable;
		   pDefaultCSCaseEntry.CaseAgeMinutes.FieldLabel = defaultCSCaseEntry.CaseAgeMinutes.FieldLabel;
		   pDefaultCSCaseEntry.CaseAgeMinutes.FieldName = defaultCSCaseEntry.CaseAgeMinutes.FieldName;
		   pDefaultCSCaseEntry.CaseAgeMinutes.Tag = defaultCSCaseEntry.CaseAgeMinutes.Tag;
		   // ElapsedTime and ElapsedMinutes pair a text field with a numeric one in the same way
		   // as CaseAge and CaseAgeMinutes.
		   pDefaultCSCaseEntry.ElapsedTime.Modifiable = defaultCSCaseEntry.ElapsedTime.Modifiable;
		   pDefaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey = defaultCSCaseEntry.ElapsedTime.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.ElapsedTime.MustBeUserKey = defaultCSCaseEntry.ElapsedTime.MustBeUserKey;
		   pDefaultCSCaseEntry.ElapsedTime.MaximumCharacters = defaultCSCaseEntry.ElapsedTime.MaximumCharacters;
		   pDefaultCSCaseEntry.ElapsedTime.MinimumCharacters = defaultCSCaseEntry.ElapsedTime.MinimumCharacters;
		   // ElapsedTime.Value is the stored text, so a caller that sent null sees the entry's
		   // value here.
		   pDefaultCSCaseEntry.ElapsedTime.Value = defaultCSCaseEntry.ElapsedTime.Value;
		   pDefaultCSCaseEntry.ElapsedTime.Key = defaultCSCaseEntry.ElapsedTime.Key;
		   pDefaultCSCaseEntry.ElapsedTime.OptionListDefined = defaultCSCaseEntry.ElapsedTime.OptionListDefined;
		   pDefaultCSCaseEntry.ElapsedTime.OptionListExclusive = defaultCSCaseEntry.ElapsedTime.OptionListExclusive;
		   pDefaultCSCaseEntry.ElapsedTime.Mandatory = defaultCSCaseEntry.ElapsedTime.Mandatory;
		   pDefaultCSCaseEntry.ElapsedTime.OptionListId = defaultCSCaseEntry.ElapsedTime.OptionListId;
		   pDefaultCSCaseEntry.ElapsedTime.ResourceId = defaultCSCaseEntry.ElapsedTime.ResourceId;
		   pDefaultCSCaseEntry.ElapsedTime.FieldLabel = defaultCSCaseEntry.ElapsedTime.FieldLabel;
		   pDefaultCSCaseEntry.ElapsedTime.FieldName = defaultCSCaseEntry.ElapsedTime.FieldName;
		   pDefaultCSCaseEntry.ElapsedTime.Tag = defaultCSCaseEntry.ElapsedTime.Tag;
		   pDefaultCSCaseEntry.ElapsedMinutes.Value = defaultCSCaseEntry.ElapsedMinutes.Value;
		   pDefaultCSCaseEntry.ElapsedMinutes.MaximumValue = defaultCSCaseEntry.ElapsedMinutes.MaximumValue;
		   pDefaultCSCaseEntry.ElapsedMinutes.MinimumValue = defaultCSCaseEntry.ElapsedMinutes.MinimumValue;
		   pDefaultCSCaseEntry.ElapsedMinutes.Key = defaultCSCaseEntry.ElapsedMinutes.Key;
		   pDefaultCSCaseEntry.ElapsedMinutes.OptionListDefined = defaultCSCaseEntry.ElapsedMinutes.OptionListDefined;
		   pDefaultCSCaseEntry.ElapsedMinutes.OptionListExclusive = defaultCSCaseEntry.ElapsedMinutes.OptionListExclusive;
		   pDefaultCSCaseEntry.ElapsedMinutes.Mandatory = defaultCSCaseEntry.ElapsedMinutes.Mandatory;
		   pDefaultCSCaseEntry.ElapsedMinutes.OptionListId = defaultCSCaseEntry.ElapsedMinutes.OptionListId;
		   pDefaultCSCaseEntry.ElapsedMinutes.ResourceId = defaultCSCaseEntry.ElapsedMinutes.ResourceId;
		   pDefaultCSCaseEntry.ElapsedMinutes.Modifiable = defaultCSCaseEntry.ElapsedMinutes.Modifiable;
		   pDefaultCSCaseEntry.ElapsedMinutes.FieldLabel = defaultCSCaseEntry.ElapsedMinutes.FieldLabel;
		   pDefaultCSCaseEntry.ElapsedMinutes.FieldName = defaultCSCaseEntry.ElapsedMinutes.FieldName;
		   pDefaultCSCaseEntry.ElapsedMinutes.Tag = defaultCSCaseEntry.ElapsedMinutes.Tag;
		   // PriorityName, SeverityName and StatusName close the field copy-back with the same
		   // fifteen text-field members.
		   pDefaultCSCaseEntry.PriorityName.Modifiable = defaultCSCaseEntry.PriorityName.Modifiable;
		   pDefaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey = defaultCSCaseEntry.PriorityName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.PriorityName.MustBeUserKey = defaultCSCaseEntry.PriorityName.MustBeUserKey;
		   pDefaultCSCaseEntry.PriorityName.MaximumCharacters = defaultCSCaseEntry.PriorityName.MaximumCharacters;
		   pDefaultCSCaseEntry.PriorityName.MinimumCharacters = defaultCSCaseEntry.PriorityName.MinimumCharacters;
		   pDefaultCSCaseEntry.PriorityName.Value = defaultCSCaseEntry.PriorityName.Value;
		   pDefaultCSCaseEntry.PriorityName.Key = defaultCSCaseEntry.PriorityName.Key;
		   pDefaultCSCaseEntry.PriorityName.OptionListDefined = defaultCSCaseEntry.PriorityName.OptionListDefined;
		   pDefaultCSCaseEntry.PriorityName.OptionListExclusive = defaultCSCaseEntry.PriorityName.OptionListExclusive;
		   pDefaultCSCaseEntry.PriorityName.Mandatory = defaultCSCaseEntry.PriorityName.Mandatory;
		   pDefaultCSCaseEntry.PriorityName.OptionListId = defaultCSCaseEntry.PriorityName.OptionListId;
		   pDefaultCSCaseEntry.PriorityName.ResourceId = defaultCSCaseEntry.PriorityName.ResourceId;
		   pDefaultCSCaseEntry.PriorityName.FieldLabel = defaultCSCaseEntry.PriorityName.FieldLabel;
		   pDefaultCSCaseEntry.PriorityName.FieldName = defaultCSCaseEntry.PriorityName.FieldName;
		   pDefaultCSCaseEntry.PriorityName.Tag = defaultCSCaseEntry.PriorityName.Tag;
		   pDefaultCSCaseEntry.SeverityName.Modifiable = defaultCSCaseEntry.SeverityName.Modifiable;
		   pDefaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey = defaultCSCaseEntry.SeverityName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.SeverityName.MustBeUserKey = defaultCSCaseEntry.SeverityName.MustBeUserKey;
		   pDefaultCSCaseEntry.SeverityName.MaximumCharacters = defaultCSCaseEntry.SeverityName.MaximumCharacters;
		   pDefaultCSCaseEntry.SeverityName.MinimumCharacters = defaultCSCaseEntry.SeverityName.MinimumCharacters;
		   // SeverityName.Value is the stored text, assigned independently of Severity.Value
		   // above.
		   pDefaultCSCaseEntry.SeverityName.Value = defaultCSCaseEntry.SeverityName.Value;
		   pDefaultCSCaseEntry.SeverityName.Key = defaultCSCaseEntry.SeverityName.Key;
		   pDefaultCSCaseEntry.SeverityName.OptionListDefined = defaultCSCaseEntry.SeverityName.OptionListDefined;
		   pDefaultCSCaseEntry.SeverityName.OptionListExclusive = defaultCSCaseEntry.SeverityName.OptionListExclusive;
		   pDefaultCSCaseEntry.SeverityName.Mandatory = defaultCSCaseEntry.SeverityName.Mandatory;
		   pDefaultCSCaseEntry.SeverityName.OptionListId = defaultCSCaseEntry.SeverityName.OptionListId;
		   pDefaultCSCaseEntry.SeverityName.ResourceId = defaultCSCaseEntry.SeverityName.ResourceId;
		   pDefaultCSCaseEntry.SeverityName.FieldLabel = defaultCSCaseEntry.SeverityName.FieldLabel;
		   pDefaultCSCaseEntry.SeverityName.FieldName = defaultCSCaseEntry.SeverityName.FieldName;
		   pDefaultCSCaseEntry.SeverityName.Tag = defaultCSCaseEntry.SeverityName.Tag;
		   pDefaultCSCaseEntry.StatusName.Modifiable = defaultCSCaseEntry.StatusName.Modifiable;
		   pDefaultCSCaseEntry.StatusName.MustBeUserOrGroupKey = defaultCSCaseEntry.StatusName.MustBeUserOrGroupKey;
		   pDefaultCSCaseEntry.StatusName.MustBeUserKey = defaultCSCaseEntry.StatusName.MustBeUserKey;
		   pDefaultCSCaseEntry.StatusName.MaximumCharacters = defaultCSCaseEntry.StatusName.MaximumCharacters;
		   pDefaultCSCaseEntry.StatusName.MinimumCharacters = defaultCSCaseEntry.StatusName.MinimumCharacters;
		   // StatusName.Value is the stored text, while Status.Value was returned as a number much
		   // earlier in the list.
		   pDefaultCSCaseEntry.StatusName.Value = defaultCSCaseEntry.StatusName.Value;
		   pDefaultCSCaseEntry.StatusName.Key = defaultCSCaseEntry.StatusName.Key;
		   pDefaultCSCaseEntry.StatusName.OptionListDefined = defaultCSCaseEntry.StatusName.OptionListDefined;
		   pDefaultCSCaseEntry.StatusName.OptionListExclusive = defaultCSCaseEntry.StatusName.OptionListExclusive;
		   pDefaultCSCaseEntry.StatusName.Mandatory = defaultCSCaseEntry.StatusName.Mandatory;
		   pDefaultCSCaseEntry.StatusName.OptionListId = defaultCSCaseEntry.StatusName.OptionListId;
		   pDefaultCSCaseEntry.StatusName.ResourceId = defaultCSCaseEntry.StatusName.ResourceId;
		   pDefaultCSCaseEntry.StatusName.FieldLabel = defaultCSCaseEntry.StatusName.FieldLabel;
		   pDefaultCSCaseEntry.StatusName.FieldName = defaultCSCaseEntry.StatusName.FieldName;
		   // This is the last per-field line. The members that follow belong to the entry itself
		   // rather than to a field object.
		   pDefaultCSCaseEntry.StatusName.Tag = defaultCSCaseEntry.StatusName.Tag;
		   // After the save, the entry's value is returned, whatever the caller sent.
		   pDefaultCSCaseEntry.MonitoringUsers = defaultCSCaseEntry.MonitoringUsers;
		   // These entry-level values are not read from the input, so they are only ever filled in
		   // on the way out.
		   pDefaultCSCaseEntry.DataMachineName = defaultCSCaseEntry.DataMachineName;
		   // ParentKey is an entry-level member, separate from the ParentName field returned
		   // above.
		   pDefaultCSCaseEntry.ParentKey = defaultCSCaseEntry.ParentKey;
		   // OwnerAddressBook comes back from the entry, so a caller that sent null receives the
		   // entry's own value here.
		   pDefaultCSCaseEntry.OwnerAddressBook = defaultCSCaseEntry.OwnerAddressBook;
		   // The key is returned last. On a new entry this is where a caller learns the key that
		   // was assigned.
		   pDefaultCSCaseEntry.Key = defaultCSCaseEntry.Key;

	   }
	   catch(MxException ex)
	   {
			//A response came back with an error, so return false and 
			//set the error message for the caller.			
			methodResult = false;
			// Only an MxException produces an ErrorMessage. The caller's object may already be
			// partly overwritten if the failure came after the save.
			errMsg = new ErrorMessage();
			// The detail and the message are carried over separately, unchanged from the
			// exception.
			errMsg.Detail = ex.ErrorDetail;
			// No other member of errMsg is set here, so the ErrorMessage carries only these two
			// texts.
			errMsg.Message = ex.ErrorMessage;
	   }

		// This is true unless an MxException was caught.
		return methodResult;
	}
	
}
