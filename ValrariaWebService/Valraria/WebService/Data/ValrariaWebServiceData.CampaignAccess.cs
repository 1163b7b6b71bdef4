/*
 * Sends a caller's campaign to the data layer, asks it for a key-field option list, and returns
 * both the refreshed campaign and the options. A fresh data-layer campaign is built first. It is
 * the automated kind only when the caller's object is exactly the automated type, and it takes the
 * caller's values only for fields it reports as modifiable. An access object is created from the
 * login string and has field labels switched off before it performs the single read. Afterwards
 * the branch matching the type chosen at the start copies every field's value and metadata back
 * into the caller's object, and each option becomes a new Option entry. An MxException anywhere in
 * the try turns the result into false with errMsg filled, while any other exception leaves the
 * method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Resources;


using Valraria.Data;


using System.Xml.XPath;
using System.Security.Principal;
using System.Security.Cryptography;

namespace Valraria.WebService.Data
{
	/// <summary>
	/// This class represents the Valraria Web Service.
	/// </summary>
	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
		/// <summary>
		/// Web method that fills a data-layer campaign from the caller's campaign, asks the data
		/// layer for the key-field option list, then writes the field metadata back into pCampaign
		/// and returns the options in ReturnValue. Returns true with errMsg null on success.
		/// Returns false with errMsg set when the data layer throws an MxException. Any other
		/// exception is not caught here and leaves the method.
		/// </summary>
		[WebMethod]
		public bool CampaignAccessReadKeyFieldListList(string sLoginString, ref Campaign pCampaign, ref Option[] ReturnValue, out ErrorMessage errMsg)
		{
	   

			// Only the catch block sets this to false; every path that reaches the return without
			// an MxException reports true.
			bool boolCall = true;

			// An out parameter has to be assigned on every path; it stays null unless an
			// MxException is caught.
			errMsg = null;

			// The try covers obtaining the address book master and creating the access object too,
			// so an MxException raised while handling the login string is reported through errMsg
			// just like one from the read.
			try
			{

			   // Fetched from this service instance on every call. It is used only to create the
			   // access object on the next line and is not referred to again in this method, so
			   // each call works through an access object of its own.
			   AddressBookMaster pAddressBookMaster = this.GetAddressBookMaster();
			   // Created for this call only, from the caller's login string. Nothing here keeps it
			   // beyond the call.
			   CampaignAccess pCampaignAccess = pAddressBookMaster.CreateCampaignAccess(sLoginString);
			   // Set before the read below so that the setting applies to it. The FieldLabel
			   // values copied back afterwards are whatever the data layer leaves there under this
			   // setting.
			   pCampaignAccess.PopulateFieldLabels = false;
				// Both branches below assign this, so it is never null when the read is made.
				Valraria.Data.Campaign pMxCampaign = null;

				// The test is for exactly this type, not "is", so only a caller object whose
				// runtime type is precisely the web-service AutomatedCampaign takes this branch;
				// any other Campaign, including a further subclass, is handled as a plain campaign
				// below. A null pCampaign throws here, before any data-layer call, and because
				// that exception is not an MxException it leaves the method instead of becoming
				// errMsg.
				if (pCampaign.GetType()==typeof(AutomatedCampaign))
				{
					// A new object rather than the caller's, so the Modifiable flags tested below
					// are the data layer's defaults for a fresh automated campaign, not anything
					// the caller set. It is held in the base-typed variable, so the Total*
					// counters and TestStatus are reached through a cast to
					// Valraria.Data.AutomatedCampaign, and the shared fields through a
					// Valraria.Data.Campaign cast on the same object.
					pMxCampaign = new Valraria.Data.AutomatedCampaign();


	// A null or empty key leaves the new object with whatever key it was created with. That key is
	// still what gets copied back into pCampaign.Key at the end, so the caller always receives a
	// key, even if it sent none.
	if (((AutomatedCampaign)pCampaign).Key!=null && ((AutomatedCampaign)pCampaign).Key.Length>0)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).ResetKey(((AutomatedCampaign)pCampaign).Key);
	}

	// Modifiable is read from the freshly created data-layer object, not from the caller's copy,
	// so the data layer alone decides which fields this call will take. A field it reports as not
	// modifiable keeps the new object's own value and tag, and whatever the caller put there is
	// dropped. These counters are copied without a null check, unlike the text and date fields
	// further down.
	if(((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Modifiable)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Value = ((AutomatedCampaign)pCampaign).TotalSent.Value;
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Tag = ((AutomatedCampaign)pCampaign).TotalSent.Tag;
	}


	// Same rule as the counter above: only copied when the data layer marks it modifiable, and
	// without a null check.
	if(((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Modifiable)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Value = ((AutomatedCampaign)pCampaign).TotalSubscribers.Value;
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Tag = ((AutomatedCampaign)pCampaign).TotalSubscribers.Tag;
	}


	// As with the two counters above, Value and Tag travel as a pair. When this flag is false, the
	// caller's tag is dropped along with its value, and the tag returned after the read is the one
	// the data-layer object holds.
	if(((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Modifiable)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Value = ((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Value;
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Tag = ((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Tag;
	}


	// Example: the data layer reports this counter as not modifiable and the caller sends a value
	// and a tag for it. Neither is copied in, and after the read the copy-back, which has no
	// Modifiable check, replaces both on the caller's object with the data-layer object's own
	// value and tag.
	if(((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Modifiable)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Value = ((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Value;
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Tag = ((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Tag;
	}


	// Last of the automated-only counters. The caller's side is reached through the
	// AutomatedCampaign cast, which the exact-type test at the top of the branch keeps valid for
	// every line in this block.
	if(((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Modifiable)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Value = ((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Value;
		((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Tag = ((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Tag;
	}


	// From here on the fields belong to the base campaign, so the data-layer side is cast to
	// Valraria.Data.Campaign while the caller's side still goes through the AutomatedCampaign
	// cast. Both casts refer to the same two objects as the counter blocks above.
	if(((Valraria.Data.Campaign)pMxCampaign).Name.Modifiable)
	{
		// A null Value from the caller means "leave as is": the new object keeps its own value,
		// but the Tag is still copied, so a caller can send a tag with no value. Every text field
		// below follows the same rule.
		if (((AutomatedCampaign)pCampaign).Name.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Name.Value = ((AutomatedCampaign)pCampaign).Name.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Name.Tag = ((AutomatedCampaign)pCampaign).Name.Tag;
	}


	// Example: with Modifiable true and a caller Value of null plus a tag, the new object keeps
	// its initial description and only the tag is replaced. With Modifiable false, neither moves
	// and the caller's tag never reaches the data layer.
	if(((Valraria.Data.Campaign)pMxCampaign).Description.Modifiable)
	{
		// If the caller's Description object is itself null, reading its Value throws a
		// NullReferenceException. That is not an MxException, so it leaves the method instead of
		// becoming errMsg. The same holds for every caller field object read in these blocks.
		if (((AutomatedCampaign)pCampaign).Description.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Description.Value = ((AutomatedCampaign)pCampaign).Description.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Description.Tag = ((AutomatedCampaign)pCampaign).Description.Tag;
	}


	// Each of the three parts is copied only when it is non-null and always in the order
	// TimeValue, DateValue, Value, so a caller may send any subset and the rest keep the new
	// object's values. The Tag is copied whether or not any part was sent. The other date fields
	// below repeat this order.
	if(((Valraria.Data.Campaign)pMxCampaign).StartDate.Modifiable)
	{
		// One Modifiable flag covers the whole date. When it is false, none of TimeValue,
		// DateValue, Value or Tag reaches the data layer, however many of them the caller filled
		// in, and the caller's StartDate object is not read at all.
		if (((AutomatedCampaign)pCampaign).StartDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.TimeValue = ((AutomatedCampaign)pCampaign).StartDate.TimeValue;
		}

		// Tested separately from TimeValue above, so a caller who sends only the date part does
		// not need to send a time part with it.
		if (((AutomatedCampaign)pCampaign).StartDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.DateValue = ((AutomatedCampaign)pCampaign).StartDate.DateValue;
		}

		// Value is handled after its two parts, and like them it is skipped when null.
		if (((AutomatedCampaign)pCampaign).StartDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.Value = ((AutomatedCampaign)pCampaign).StartDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).StartDate.Tag = ((AutomatedCampaign)pCampaign).StartDate.Tag;
	}


	// The same four-step copy as StartDate, gated by this field's own Modifiable flag, so
	// StartDate may be accepted on a call while CompletionDate is dropped, or the other way round.
	if(((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Modifiable)
	{
		// A null TimeValue means the caller sent no time part for CompletionDate. Only that part
		// is skipped; the DateValue and Value checks below still run.
		if (((AutomatedCampaign)pCampaign).CompletionDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.TimeValue = ((AutomatedCampaign)pCampaign).CompletionDate.TimeValue;
		}

		if (((AutomatedCampaign)pCampaign).CompletionDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.DateValue = ((AutomatedCampaign)pCampaign).CompletionDate.DateValue;
		}

		if (((AutomatedCampaign)pCampaign).CompletionDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Value = ((AutomatedCampaign)pCampaign).CompletionDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Tag = ((AutomatedCampaign)pCampaign).CompletionDate.Tag;
	}


	// CreationDate goes through the same gate as the other dates. Whether a caller can set it on
	// this call depends only on the Modifiable flag the fresh data-layer object reports.
	if(((Valraria.Data.Campaign)pMxCampaign).CreationDate.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).CreationDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.TimeValue = ((AutomatedCampaign)pCampaign).CreationDate.TimeValue;
		}

		if (((AutomatedCampaign)pCampaign).CreationDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.DateValue = ((AutomatedCampaign)pCampaign).CreationDate.DateValue;
		}

		if (((AutomatedCampaign)pCampaign).CreationDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.Value = ((AutomatedCampaign)pCampaign).CreationDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CreationDate.Tag = ((AutomatedCampaign)pCampaign).CreationDate.Tag;
	}


	// LastModifyDate follows the same date rule, with its own Modifiable flag and its own three
	// null checks. It is not linked to LastUpdateDate further down.
	if(((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).LastModifyDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.TimeValue = ((AutomatedCampaign)pCampaign).LastModifyDate.TimeValue;
		}

		if (((AutomatedCampaign)pCampaign).LastModifyDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.DateValue = ((AutomatedCampaign)pCampaign).LastModifyDate.DateValue;
		}

		if (((AutomatedCampaign)pCampaign).LastModifyDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Value = ((AutomatedCampaign)pCampaign).LastModifyDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Tag = ((AutomatedCampaign)pCampaign).LastModifyDate.Tag;
	}


	// Creator is a text field: a null Value means no change, and the tag is taken whenever the
	// field is modifiable.
	if(((Valraria.Data.Campaign)pMxCampaign).Creator.Modifiable)
	{
		// Only null counts as not sent. An empty string passes this test and is copied, replacing
		// the new object's value with an empty one. The same holds for every text field in both
		// branches.
		if (((AutomatedCampaign)pCampaign).Creator.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Creator.Value = ((AutomatedCampaign)pCampaign).Creator.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Creator.Tag = ((AutomatedCampaign)pCampaign).Creator.Tag;
	}


	// Owner has its own Modifiable flag, independent of Creator and TeamLeader, so any one of the
	// three can be accepted while the others are dropped.
	if(((Valraria.Data.Campaign)pMxCampaign).Owner.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).Owner.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Owner.Value = ((AutomatedCampaign)pCampaign).Owner.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Owner.Tag = ((AutomatedCampaign)pCampaign).Owner.Tag;
	}


	// Budget and the other amount fields are copied without a null check, unlike the text and date
	// fields.
	if(((Valraria.Data.Campaign)pMxCampaign).Budget.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).Budget.Value = ((AutomatedCampaign)pCampaign).Budget.Value;
		((Valraria.Data.Campaign)pMxCampaign).Budget.Tag = ((AutomatedCampaign)pCampaign).Budget.Tag;
	}


	// ForecastRevenue is an amount field like Budget. When it is modifiable, the caller's Value is
	// always written, so a caller cannot leave the new object's value in place by leaving it
	// unset, as text fields allow.
	if(((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Value = ((AutomatedCampaign)pCampaign).ForecastRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Tag = ((AutomatedCampaign)pCampaign).ForecastRevenue.Tag;
	}


	// TemplateDuration is treated as a text field here, with a null check on its Value, and after
	// the read it comes back with character limits rather than a decimal range.
	if(((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).TemplateDuration.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Value = ((AutomatedCampaign)pCampaign).TemplateDuration.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Tag = ((AutomatedCampaign)pCampaign).TemplateDuration.Tag;
	}


	// TemplateName and TemplateDuration are gated separately, so either can be accepted on its
	// own.
	if(((Valraria.Data.Campaign)pMxCampaign).TemplateName.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).TemplateName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TemplateName.Value = ((AutomatedCampaign)pCampaign).TemplateName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TemplateName.Tag = ((AutomatedCampaign)pCampaign).TemplateName.Tag;
	}


	// Because the Modifiable test comes first, the caller's Reason object is not touched at all
	// when the field is not modifiable. A null Reason object therefore throws only when the data
	// layer marks the field modifiable.
	if(((Valraria.Data.Campaign)pMxCampaign).Reason.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).Reason.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Reason.Value = ((AutomatedCampaign)pCampaign).Reason.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Reason.Tag = ((AutomatedCampaign)pCampaign).Reason.Tag;
	}


	// CompletionComment uses the same two-level test. With Modifiable true and a null Value, only
	// its tag is taken.
	if(((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).CompletionComment.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Value = ((AutomatedCampaign)pCampaign).CompletionComment.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Tag = ((AutomatedCampaign)pCampaign).CompletionComment.Tag;
	}


	// ActualRevenue, like Budget and ForecastRevenue, has no null test, so whenever it is
	// modifiable its value and tag are always taken together.
	if(((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Value = ((AutomatedCampaign)pCampaign).ActualRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Tag = ((AutomatedCampaign)pCampaign).ActualRevenue.Tag;
	}


	// CalculatedRevenueDate is copied in as a regular date whenever the fresh object reports it
	// modifiable, with the same part-by-part null checks as StartDate.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).CalculatedRevenueDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.TimeValue = ((AutomatedCampaign)pCampaign).CalculatedRevenueDate.TimeValue;
		}

		if (((AutomatedCampaign)pCampaign).CalculatedRevenueDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.DateValue = ((AutomatedCampaign)pCampaign).CalculatedRevenueDate.DateValue;
		}

		if (((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Value = ((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Tag = ((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Tag;
	}


	// CalculatedWonRevenue is copied in exactly like Budget when modifiable: value and tag with no
	// null test.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Value = ((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Tag = ((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Tag;
	}


	// Same rule again. The fresh object's flag alone decides whether the caller's amount is taken.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Value = ((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Tag = ((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Tag;
	}


	// ModifiedBy is an ordinary text field on the way in. Nothing here fills it from the login
	// string. It takes only what the caller sent, and only when it is modifiable and non-null.
	if(((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).ModifiedBy.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Value = ((AutomatedCampaign)pCampaign).ModifiedBy.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Tag = ((AutomatedCampaign)pCampaign).ModifiedBy.Tag;
	}


	// LastUpdateDate is a separate date from LastModifyDate. Each has its own Modifiable flag and
	// is copied back on its own after the read.
	if(((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).LastUpdateDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.TimeValue = ((AutomatedCampaign)pCampaign).LastUpdateDate.TimeValue;
		}

		if (((AutomatedCampaign)pCampaign).LastUpdateDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.DateValue = ((AutomatedCampaign)pCampaign).LastUpdateDate.DateValue;
		}

		if (((AutomatedCampaign)pCampaign).LastUpdateDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Value = ((AutomatedCampaign)pCampaign).LastUpdateDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Tag = ((AutomatedCampaign)pCampaign).LastUpdateDate.Tag;
	}


	// StatusName is gated by its own Modifiable flag, whereas Status further down is assigned with
	// no gate. The data layer may therefore receive the caller's Status together with its own
	// default StatusName.
	if(((Valraria.Data.Campaign)pMxCampaign).StatusName.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).StatusName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StatusName.Value = ((AutomatedCampaign)pCampaign).StatusName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).StatusName.Tag = ((AutomatedCampaign)pCampaign).StatusName.Tag;
	}


	// CampaignId is an ordinary field gated by Modifiable. The campaign's Key is set separately
	// through ResetKey at the top of the branch, and nothing here compares the two.
	if(((Valraria.Data.Campaign)pMxCampaign).CampaignId.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).CampaignId.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CampaignId.Value = ((AutomatedCampaign)pCampaign).CampaignId.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CampaignId.Tag = ((AutomatedCampaign)pCampaign).CampaignId.Tag;
	}


	// Team and TeamLeader are separate fields with separate flags. Accepting one says nothing
	// about the other.
	if(((Valraria.Data.Campaign)pMxCampaign).Team.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).Team.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Team.Value = ((AutomatedCampaign)pCampaign).Team.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Team.Tag = ((AutomatedCampaign)pCampaign).Team.Tag;
	}


	// Template is gated independently of TemplateName and TemplateDuration, so a call can change
	// the template field without the other two, or the reverse.
	if(((Valraria.Data.Campaign)pMxCampaign).Template.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).Template.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Template.Value = ((AutomatedCampaign)pCampaign).Template.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Template.Tag = ((AutomatedCampaign)pCampaign).Template.Tag;
	}



	// Example: TypeName is modifiable and its Value is null, so the new object keeps its own type
	// name and only the tag changes. If Type is modifiable too, it still takes whatever the
	// caller's Type holds.
	if(((Valraria.Data.Campaign)pMxCampaign).TypeName.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).TypeName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TypeName.Value = ((AutomatedCampaign)pCampaign).TypeName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TypeName.Tag = ((AutomatedCampaign)pCampaign).TypeName.Tag;
	}


	// Type is copied without a null check, unlike TypeName just above. Both are gated by their own
	// Modifiable flags, so one can be taken while the other is dropped.
	if(((Valraria.Data.Campaign)pMxCampaign).Type.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).Type.Value = ((AutomatedCampaign)pCampaign).Type.Value;
		((Valraria.Data.Campaign)pMxCampaign).Type.Tag = ((AutomatedCampaign)pCampaign).Type.Tag;
	}

	((Valraria.Data.AutomatedCampaign)pMxCampaign).TestStatus = ((AutomatedCampaign)pCampaign).TestStatus;


	((Valraria.Data.Campaign)pMxCampaign).Status = ((AutomatedCampaign)pCampaign).Status;


	// TeamLeader and Objective come after the ungated TestStatus and Status assignments, but like
	// every field object in this branch they are gated again by Modifiable.
	if(((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).TeamLeader.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Value = ((AutomatedCampaign)pCampaign).TeamLeader.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Tag = ((AutomatedCampaign)pCampaign).TeamLeader.Tag;
	}


	// Objective is the last gated field before the read; only OwnerAddressBook follows it.
	if(((Valraria.Data.Campaign)pMxCampaign).Objective.Modifiable)
	{
		if (((AutomatedCampaign)pCampaign).Objective.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Objective.Value = ((AutomatedCampaign)pCampaign).Objective.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Objective.Tag = ((AutomatedCampaign)pCampaign).Objective.Tag;
	}


	// Copied only when the caller sent one, and with no Modifiable check since this is a plain
	// property rather than a field object. When it is null, the new object keeps its own value.
	if (((AutomatedCampaign)pCampaign).OwnerAddressBook!=null)
	{
		((Valraria.Data.AutomatedCampaign)pMxCampaign).OwnerAddressBook = ((AutomatedCampaign)pCampaign).OwnerAddressBook;
	}


		}
			else
		{
		// Same inbound rules as the automated branch, but this branch has no Total* counters and
		// no TestStatus. The object is always a new data-layer Campaign, so the read only sees
		// what is copied into it here.
		pMxCampaign = new Valraria.Data.Campaign();


	// A missing or empty key leaves the new object's own key in place, and that key is returned to
	// the caller at the end.
	if (pCampaign.Key!=null && pCampaign.Key.Length>0)
	{
		((Valraria.Data.Campaign)pMxCampaign).ResetKey(pCampaign.Key);
	}


	// Same null and Modifiable rules as the automated branch: a null Value leaves the default in
	// place, while the Tag is always copied.
	if(((Valraria.Data.Campaign)pMxCampaign).Name.Modifiable)
	{
		// Here the caller's object is used through its declared type. Any subclass other than the
		// exact automated type sends only these base fields, and its extra members never reach the
		// data layer.
		if (pCampaign.Name.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Name.Value = pCampaign.Name.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Name.Tag = pCampaign.Name.Tag;
	}


	// Example: Description is modifiable and the caller sends a null Value with a null Tag. The
	// data-layer value stays unchanged, but the tag is overwritten with null, because the Tag copy
	// has no null test.
	if(((Valraria.Data.Campaign)pMxCampaign).Description.Modifiable)
	{
		// A null Description object from the caller throws here only when the field is modifiable,
		// because the flag is tested first. The NullReferenceException is not an MxException and
		// leaves the method.
		if (pCampaign.Description.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Description.Value = pCampaign.Description.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Description.Tag = pCampaign.Description.Tag;
	}


	// Date parts are copied in the order TimeValue, DateValue, Value, each only when non-null,
	// matching the automated branch.
	if(((Valraria.Data.Campaign)pMxCampaign).StartDate.Modifiable)
	{
		// When StartDate is not modifiable, the caller's StartDate object is not read at all, so
		// its three parts and tag are ignored without being inspected.
		if (pCampaign.StartDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.TimeValue = pCampaign.StartDate.TimeValue;
		}

		if (pCampaign.StartDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.DateValue = pCampaign.StartDate.DateValue;
		}

		if (pCampaign.StartDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StartDate.Value = pCampaign.StartDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).StartDate.Tag = pCampaign.StartDate.Tag;
	}


	// CompletionDate is gated separately from StartDate, so a caller can have one date accepted
	// and the other dropped without any notice in errMsg.
	if(((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Modifiable)
	{
		if (pCampaign.CompletionDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.TimeValue = pCampaign.CompletionDate.TimeValue;
		}

		if (pCampaign.CompletionDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.DateValue = pCampaign.CompletionDate.DateValue;
		}

		if (pCampaign.CompletionDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Value = pCampaign.CompletionDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Tag = pCampaign.CompletionDate.Tag;
	}


	// CreationDate is copied only if the fresh object reports it modifiable. Otherwise its parts
	// and tag stay as the data layer created them, and those are what the caller receives after
	// the read.
	if(((Valraria.Data.Campaign)pMxCampaign).CreationDate.Modifiable)
	{
		if (pCampaign.CreationDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.TimeValue = pCampaign.CreationDate.TimeValue;
		}

		if (pCampaign.CreationDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.DateValue = pCampaign.CreationDate.DateValue;
		}

		if (pCampaign.CreationDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CreationDate.Value = pCampaign.CreationDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CreationDate.Tag = pCampaign.CreationDate.Tag;
	}


	// LastModifyDate uses the same three independent null checks, each testing the caller's part
	// before it is assigned.
	if(((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Modifiable)
	{
		if (pCampaign.LastModifyDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.TimeValue = pCampaign.LastModifyDate.TimeValue;
		}

		if (pCampaign.LastModifyDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.DateValue = pCampaign.LastModifyDate.DateValue;
		}

		if (pCampaign.LastModifyDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Value = pCampaign.LastModifyDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Tag = pCampaign.LastModifyDate.Tag;
	}


	// Creator: an empty string passes the null test and replaces the new object's value. Only a
	// null Value leaves it in place, and the tag is taken in either case.
	if(((Valraria.Data.Campaign)pMxCampaign).Creator.Modifiable)
	{
		if (pCampaign.Creator.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Creator.Value = pCampaign.Creator.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Creator.Tag = pCampaign.Creator.Tag;
	}


	// Owner is gated on its own flag, independent of Creator and TeamLeader.
	if(((Valraria.Data.Campaign)pMxCampaign).Owner.Modifiable)
	{
		if (pCampaign.Owner.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Owner.Value = pCampaign.Owner.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Owner.Tag = pCampaign.Owner.Tag;
	}


	// Copied without a null check, unlike the text fields around it.
	if(((Valraria.Data.Campaign)pMxCampaign).Budget.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).Budget.Value = pCampaign.Budget.Value;
		((Valraria.Data.Campaign)pMxCampaign).Budget.Tag = pCampaign.Budget.Tag;
	}


	// ForecastRevenue: Value and Tag are copied together whenever it is modifiable. The caller
	// cannot opt out by leaving Value unset.
	if(((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Value = pCampaign.ForecastRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Tag = pCampaign.ForecastRevenue.Tag;
	}


	// TemplateDuration gets the text-field treatment in this branch too, matching the automated
	// branch.
	if(((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Modifiable)
	{
		if (pCampaign.TemplateDuration.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Value = pCampaign.TemplateDuration.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Tag = pCampaign.TemplateDuration.Tag;
	}


	// TemplateName follows the same rule. Its Tag is copied even when the caller's Tag is null,
	// replacing any tag the new object had.
	if(((Valraria.Data.Campaign)pMxCampaign).TemplateName.Modifiable)
	{
		if (pCampaign.TemplateName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TemplateName.Value = pCampaign.TemplateName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TemplateName.Tag = pCampaign.TemplateName.Tag;
	}


	// Reason: gated, then null-checked. The tag depends only on the gate.
	if(((Valraria.Data.Campaign)pMxCampaign).Reason.Modifiable)
	{
		if (pCampaign.Reason.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Reason.Value = pCampaign.Reason.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Reason.Tag = pCampaign.Reason.Tag;
	}


	// CompletionComment is handled exactly as Reason is.
	if(((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Modifiable)
	{
		if (pCampaign.CompletionComment.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Value = pCampaign.CompletionComment.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Tag = pCampaign.CompletionComment.Tag;
	}


	// ActualRevenue is an amount field with no null test, matching Budget and ForecastRevenue.
	if(((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Value = pCampaign.ActualRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Tag = pCampaign.ActualRevenue.Tag;
	}


	// CalculatedRevenueDate is handled exactly like StartDate here, three part checks under one
	// Modifiable flag.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Modifiable)
	{
		if (pCampaign.CalculatedRevenueDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.TimeValue = pCampaign.CalculatedRevenueDate.TimeValue;
		}

		if (pCampaign.CalculatedRevenueDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.DateValue = pCampaign.CalculatedRevenueDate.DateValue;
		}

		if (pCampaign.CalculatedRevenueDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Value = pCampaign.CalculatedRevenueDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Tag = pCampaign.CalculatedRevenueDate.Tag;
	}


	// CalculatedWonRevenue is copied in like Budget when modifiable.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Value = pCampaign.CalculatedWonRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Tag = pCampaign.CalculatedWonRevenue.Tag;
	}


	// CalculatedInProgressRevenue follows the same amount rule, independently of
	// CalculatedWonRevenue.
	if(((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Value = pCampaign.CalculatedInProgressRevenue.Value;
		((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Tag = pCampaign.CalculatedInProgressRevenue.Tag;
	}


	// ModifiedBy is taken from the caller only when it is modifiable and non-null. Nothing here
	// derives it from the login.
	if(((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Modifiable)
	{
		if (pCampaign.ModifiedBy.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Value = pCampaign.ModifiedBy.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Tag = pCampaign.ModifiedBy.Tag;
	}


	// LastUpdateDate follows the date rule under its own flag.
	if(((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Modifiable)
	{
		if (pCampaign.LastUpdateDate.TimeValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.TimeValue = pCampaign.LastUpdateDate.TimeValue;
		}

		if (pCampaign.LastUpdateDate.DateValue!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.DateValue = pCampaign.LastUpdateDate.DateValue;
		}

		if (pCampaign.LastUpdateDate.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Value = pCampaign.LastUpdateDate.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Tag = pCampaign.LastUpdateDate.Tag;
	}


	// StatusName is gated here, but Status below is assigned unconditionally, so on the way in the
	// two can come from different sources.
	if(((Valraria.Data.Campaign)pMxCampaign).StatusName.Modifiable)
	{
		if (pCampaign.StatusName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).StatusName.Value = pCampaign.StatusName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).StatusName.Tag = pCampaign.StatusName.Tag;
	}


	// CampaignId is independent of the key passed to ResetKey above. Both can be set in the same
	// call, and nothing here checks that they agree.
	if(((Valraria.Data.Campaign)pMxCampaign).CampaignId.Modifiable)
	{
		if (pCampaign.CampaignId.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).CampaignId.Value = pCampaign.CampaignId.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).CampaignId.Tag = pCampaign.CampaignId.Tag;
	}


	// Team follows the text-field rule under its own flag.
	if(((Valraria.Data.Campaign)pMxCampaign).Team.Modifiable)
	{
		if (pCampaign.Team.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Team.Value = pCampaign.Team.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Team.Tag = pCampaign.Team.Tag;
	}


	// Template follows the text-field rule, separately from TemplateName and TemplateDuration.
	if(((Valraria.Data.Campaign)pMxCampaign).Template.Modifiable)
	{
		if (pCampaign.Template.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Template.Value = pCampaign.Template.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Template.Tag = pCampaign.Template.Tag;
	}



	// TypeName is null-checked as text, while Type just below is not.
	if(((Valraria.Data.Campaign)pMxCampaign).TypeName.Modifiable)
	{
		if (pCampaign.TypeName.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TypeName.Value = pCampaign.TypeName.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TypeName.Tag = pCampaign.TypeName.Tag;
	}


	// Type has no null check on the way in. Its Modifiable flag is still honoured.
	if(((Valraria.Data.Campaign)pMxCampaign).Type.Modifiable)
	{
		((Valraria.Data.Campaign)pMxCampaign).Type.Value = pCampaign.Type.Value;
		((Valraria.Data.Campaign)pMxCampaign).Type.Tag = pCampaign.Type.Tag;
	}

	((Valraria.Data.Campaign)pMxCampaign).Status = pCampaign.Status;


	// The shared fields reach the data-layer object in the same order in both branches. The
	// automated branch only adds its counters before Name and TestStatus before Status.
	if(((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Modifiable)
	{
		if (pCampaign.TeamLeader.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Value = pCampaign.TeamLeader.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Tag = pCampaign.TeamLeader.Tag;
	}


	// Objective is the last gated field in this branch; only OwnerAddressBook follows it.
	if(((Valraria.Data.Campaign)pMxCampaign).Objective.Modifiable)
	{
		if (pCampaign.Objective.Value!=null)
		{
			((Valraria.Data.Campaign)pMxCampaign).Objective.Value = pCampaign.Objective.Value;
		}
		((Valraria.Data.Campaign)pMxCampaign).Objective.Tag = pCampaign.Objective.Tag;
	}


	// When this is null, the new object keeps its own owner address book, and that value is what
	// the caller receives back.
	if (pCampaign.OwnerAddressBook!=null)
	{
		((Valraria.Data.Campaign)pMxCampaign).OwnerAddressBook = pCampaign.OwnerAddressBook;
	}


			}



				// This is the only call that reads from the data layer; everything above builds
				// its input and everything below reports its results. If it throws an MxException,
				// nothing after it runs, so pCampaign keeps only what the caller sent and
				// ReturnValue stays the array the caller passed in.
				Valraria.Data.OptionList __CampaignAccessReadKeyFieldListListResult = pCampaignAccess.ReadKeyFieldListList(pMxCampaign);


				// This checks the data-layer object, whose type was fixed by the branch at the
				// top, so this branch is taken exactly when the automated branch was taken there.
				// That keeps every cast inside each block valid.
				if (pMxCampaign.GetType()==typeof(Valraria.Data.AutomatedCampaign))
				{ 
					((AutomatedCampaign)pCampaign).TotalSent.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Modifiable;

					((AutomatedCampaign)pCampaign).TotalSent.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Value;

					((AutomatedCampaign)pCampaign).TotalSent.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.MaximumValue;

					((AutomatedCampaign)pCampaign).TotalSent.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.MinimumValue;


					((AutomatedCampaign)pCampaign).TotalSent.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Key;

					((AutomatedCampaign)pCampaign).TotalSent.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.OptionListDefined;

					((AutomatedCampaign)pCampaign).TotalSent.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TotalSent.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Mandatory;

					((AutomatedCampaign)pCampaign).TotalSent.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.OptionListId;

					((AutomatedCampaign)pCampaign).TotalSent.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.ResourceId;

					((AutomatedCampaign)pCampaign).TotalSent.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.FieldLabel;

					((AutomatedCampaign)pCampaign).TotalSent.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.FieldName;

					((AutomatedCampaign)pCampaign).TotalSent.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSent.Tag;

					((AutomatedCampaign)pCampaign).TotalSubscribers.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Modifiable;

					((AutomatedCampaign)pCampaign).TotalSubscribers.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Value;

					((AutomatedCampaign)pCampaign).TotalSubscribers.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.MaximumValue;

					((AutomatedCampaign)pCampaign).TotalSubscribers.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.MinimumValue;


					((AutomatedCampaign)pCampaign).TotalSubscribers.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Key;

					((AutomatedCampaign)pCampaign).TotalSubscribers.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.OptionListDefined;

					((AutomatedCampaign)pCampaign).TotalSubscribers.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TotalSubscribers.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Mandatory;

					((AutomatedCampaign)pCampaign).TotalSubscribers.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.OptionListId;

					((AutomatedCampaign)pCampaign).TotalSubscribers.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.ResourceId;

					((AutomatedCampaign)pCampaign).TotalSubscribers.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.FieldLabel;

					((AutomatedCampaign)pCampaign).TotalSubscribers.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.FieldName;

					((AutomatedCampaign)pCampaign).TotalSubscribers.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribers.Tag;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Modifiable;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Value;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.MaximumValue;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.MinimumValue;


					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Key;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.OptionListDefined;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Mandatory;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.OptionListId;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.ResourceId;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.FieldLabel;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.FieldName;

					((AutomatedCampaign)pCampaign).TotalSubscribersOpenedEmails.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersOpenedEmails.Tag;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Modifiable;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Value;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.MaximumValue;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.MinimumValue;


					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Key;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.OptionListDefined;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Mandatory;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.OptionListId;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.ResourceId;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.FieldLabel;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.FieldName;

					((AutomatedCampaign)pCampaign).TotalSubscribersUnsubscribed.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersUnsubscribed.Tag;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Modifiable;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Value;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.MaximumValue;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.MinimumValue;


					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Key;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListDefined;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Mandatory;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListId;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.ResourceId;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.FieldLabel;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.FieldName;

					((AutomatedCampaign)pCampaign).TotalSubscribersVisitedLandingPageUrl.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TotalSubscribersVisitedLandingPageUrl.Tag;



					((AutomatedCampaign)pCampaign).Name.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Name.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Name.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Name.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Name.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.Value;

					((AutomatedCampaign)pCampaign).Name.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.Key;

					((AutomatedCampaign)pCampaign).Name.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.OptionListDefined;

					((AutomatedCampaign)pCampaign).Name.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Name.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.Mandatory;

					((AutomatedCampaign)pCampaign).Name.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.OptionListId;

					((AutomatedCampaign)pCampaign).Name.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.ResourceId;

					((AutomatedCampaign)pCampaign).Name.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.Modifiable;

					((AutomatedCampaign)pCampaign).Name.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.FieldLabel;

					((AutomatedCampaign)pCampaign).Name.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.FieldName;

					((AutomatedCampaign)pCampaign).Name.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Name.Tag;


					((AutomatedCampaign)pCampaign).Description.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Description.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Description.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Description.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Description.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.Value;

					((AutomatedCampaign)pCampaign).Description.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.Key;

					((AutomatedCampaign)pCampaign).Description.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.OptionListDefined;

					((AutomatedCampaign)pCampaign).Description.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Description.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.Mandatory;

					((AutomatedCampaign)pCampaign).Description.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.OptionListId;

					((AutomatedCampaign)pCampaign).Description.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.ResourceId;

					((AutomatedCampaign)pCampaign).Description.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.Modifiable;

					((AutomatedCampaign)pCampaign).Description.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.FieldLabel;

					((AutomatedCampaign)pCampaign).Description.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.FieldName;

					((AutomatedCampaign)pCampaign).Description.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Description.Tag;


					((AutomatedCampaign)pCampaign).StartDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.Modifiable;

					((AutomatedCampaign)pCampaign).StartDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.NullPossible;

					((AutomatedCampaign)pCampaign).StartDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.TimeValue;

					((AutomatedCampaign)pCampaign).StartDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.DateValue;

					((AutomatedCampaign)pCampaign).StartDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.Value;

					((AutomatedCampaign)pCampaign).StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).StartDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.Key;

					((AutomatedCampaign)pCampaign).StartDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).StartDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).StartDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.Mandatory;

					((AutomatedCampaign)pCampaign).StartDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.OptionListId;

					((AutomatedCampaign)pCampaign).StartDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.ResourceId;

					((AutomatedCampaign)pCampaign).StartDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.FieldLabel;

					((AutomatedCampaign)pCampaign).StartDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.FieldName;

					((AutomatedCampaign)pCampaign).StartDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StartDate.Tag;


					((AutomatedCampaign)pCampaign).CompletionDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.Modifiable;

					((AutomatedCampaign)pCampaign).CompletionDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.NullPossible;

					((AutomatedCampaign)pCampaign).CompletionDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.TimeValue;

					((AutomatedCampaign)pCampaign).CompletionDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.DateValue;

					((AutomatedCampaign)pCampaign).CompletionDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.Value;

					((AutomatedCampaign)pCampaign).CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).CompletionDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.Key;

					((AutomatedCampaign)pCampaign).CompletionDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).CompletionDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CompletionDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.Mandatory;

					((AutomatedCampaign)pCampaign).CompletionDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.OptionListId;

					((AutomatedCampaign)pCampaign).CompletionDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.ResourceId;

					((AutomatedCampaign)pCampaign).CompletionDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.FieldLabel;

					((AutomatedCampaign)pCampaign).CompletionDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.FieldName;

					((AutomatedCampaign)pCampaign).CompletionDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionDate.Tag;


					((AutomatedCampaign)pCampaign).CreationDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.Modifiable;

					((AutomatedCampaign)pCampaign).CreationDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.NullPossible;

					((AutomatedCampaign)pCampaign).CreationDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.TimeValue;

					((AutomatedCampaign)pCampaign).CreationDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.DateValue;

					((AutomatedCampaign)pCampaign).CreationDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.Value;

					((AutomatedCampaign)pCampaign).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).CreationDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.Key;

					((AutomatedCampaign)pCampaign).CreationDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).CreationDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CreationDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.Mandatory;

					((AutomatedCampaign)pCampaign).CreationDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.OptionListId;

					((AutomatedCampaign)pCampaign).CreationDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.ResourceId;

					((AutomatedCampaign)pCampaign).CreationDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.FieldLabel;

					((AutomatedCampaign)pCampaign).CreationDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.FieldName;

					((AutomatedCampaign)pCampaign).CreationDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CreationDate.Tag;


					((AutomatedCampaign)pCampaign).LastModifyDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.Modifiable;

					((AutomatedCampaign)pCampaign).LastModifyDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.NullPossible;

					((AutomatedCampaign)pCampaign).LastModifyDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.TimeValue;

					((AutomatedCampaign)pCampaign).LastModifyDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.DateValue;

					((AutomatedCampaign)pCampaign).LastModifyDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.Value;

					((AutomatedCampaign)pCampaign).LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).LastModifyDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.Key;

					((AutomatedCampaign)pCampaign).LastModifyDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).LastModifyDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).LastModifyDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.Mandatory;

					((AutomatedCampaign)pCampaign).LastModifyDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.OptionListId;

					((AutomatedCampaign)pCampaign).LastModifyDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.ResourceId;

					((AutomatedCampaign)pCampaign).LastModifyDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.FieldLabel;

					((AutomatedCampaign)pCampaign).LastModifyDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.FieldName;

					((AutomatedCampaign)pCampaign).LastModifyDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastModifyDate.Tag;


					((AutomatedCampaign)pCampaign).Creator.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Creator.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Creator.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Creator.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Creator.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.Value;

					((AutomatedCampaign)pCampaign).Creator.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.Key;

					((AutomatedCampaign)pCampaign).Creator.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.OptionListDefined;

					((AutomatedCampaign)pCampaign).Creator.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Creator.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.Mandatory;

					((AutomatedCampaign)pCampaign).Creator.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.OptionListId;

					((AutomatedCampaign)pCampaign).Creator.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.ResourceId;

					((AutomatedCampaign)pCampaign).Creator.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.Modifiable;

					((AutomatedCampaign)pCampaign).Creator.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.FieldLabel;

					((AutomatedCampaign)pCampaign).Creator.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.FieldName;

					((AutomatedCampaign)pCampaign).Creator.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Creator.Tag;


					((AutomatedCampaign)pCampaign).Owner.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Owner.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Owner.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Owner.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Owner.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.Value;

					((AutomatedCampaign)pCampaign).Owner.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.Key;

					((AutomatedCampaign)pCampaign).Owner.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.OptionListDefined;

					((AutomatedCampaign)pCampaign).Owner.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Owner.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.Mandatory;

					((AutomatedCampaign)pCampaign).Owner.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.OptionListId;

					((AutomatedCampaign)pCampaign).Owner.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.ResourceId;

					((AutomatedCampaign)pCampaign).Owner.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.Modifiable;

					((AutomatedCampaign)pCampaign).Owner.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.FieldLabel;

					((AutomatedCampaign)pCampaign).Owner.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.FieldName;

					((AutomatedCampaign)pCampaign).Owner.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Owner.Tag;


					((AutomatedCampaign)pCampaign).Budget.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.DecimalPlaces;

					((AutomatedCampaign)pCampaign).Budget.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.MaximumValue;

					((AutomatedCampaign)pCampaign).Budget.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.MinimumValue;

					((AutomatedCampaign)pCampaign).Budget.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.Value;

					((AutomatedCampaign)pCampaign).Budget.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.Key;

					((AutomatedCampaign)pCampaign).Budget.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.OptionListDefined;

					((AutomatedCampaign)pCampaign).Budget.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Budget.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.Mandatory;

					((AutomatedCampaign)pCampaign).Budget.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.OptionListId;

					((AutomatedCampaign)pCampaign).Budget.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.ResourceId;

					((AutomatedCampaign)pCampaign).Budget.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.Modifiable;

					((AutomatedCampaign)pCampaign).Budget.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.FieldLabel;

					((AutomatedCampaign)pCampaign).Budget.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.FieldName;

					((AutomatedCampaign)pCampaign).Budget.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Budget.Tag;


					((AutomatedCampaign)pCampaign).ForecastRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.DecimalPlaces;

					((AutomatedCampaign)pCampaign).ForecastRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.MaximumValue;

					((AutomatedCampaign)pCampaign).ForecastRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.MinimumValue;

					((AutomatedCampaign)pCampaign).ForecastRevenue.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.Value;

					((AutomatedCampaign)pCampaign).ForecastRevenue.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.Key;

					((AutomatedCampaign)pCampaign).ForecastRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.OptionListDefined;

					((AutomatedCampaign)pCampaign).ForecastRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.OptionListExclusive;

					((AutomatedCampaign)pCampaign).ForecastRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.Mandatory;

					((AutomatedCampaign)pCampaign).ForecastRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.OptionListId;

					((AutomatedCampaign)pCampaign).ForecastRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.ResourceId;

					((AutomatedCampaign)pCampaign).ForecastRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.Modifiable;

					((AutomatedCampaign)pCampaign).ForecastRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.FieldLabel;

					((AutomatedCampaign)pCampaign).ForecastRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.FieldName;

					((AutomatedCampaign)pCampaign).ForecastRevenue.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ForecastRevenue.Tag;


					((AutomatedCampaign)pCampaign).TemplateDuration.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).TemplateDuration.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.MustBeUserKey;

					((AutomatedCampaign)pCampaign).TemplateDuration.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.MaximumCharacters;

					((AutomatedCampaign)pCampaign).TemplateDuration.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.MinimumCharacters;

					((AutomatedCampaign)pCampaign).TemplateDuration.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.Value;

					((AutomatedCampaign)pCampaign).TemplateDuration.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.Key;

					((AutomatedCampaign)pCampaign).TemplateDuration.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.OptionListDefined;

					((AutomatedCampaign)pCampaign).TemplateDuration.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TemplateDuration.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.Mandatory;

					((AutomatedCampaign)pCampaign).TemplateDuration.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.OptionListId;

					((AutomatedCampaign)pCampaign).TemplateDuration.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.ResourceId;

					((AutomatedCampaign)pCampaign).TemplateDuration.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.Modifiable;

					((AutomatedCampaign)pCampaign).TemplateDuration.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.FieldLabel;

					((AutomatedCampaign)pCampaign).TemplateDuration.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.FieldName;

					((AutomatedCampaign)pCampaign).TemplateDuration.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateDuration.Tag;


					((AutomatedCampaign)pCampaign).TemplateName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).TemplateName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.MustBeUserKey;

					((AutomatedCampaign)pCampaign).TemplateName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.MaximumCharacters;

					((AutomatedCampaign)pCampaign).TemplateName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.MinimumCharacters;

					((AutomatedCampaign)pCampaign).TemplateName.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.Value;

					((AutomatedCampaign)pCampaign).TemplateName.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.Key;

					((AutomatedCampaign)pCampaign).TemplateName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.OptionListDefined;

					((AutomatedCampaign)pCampaign).TemplateName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TemplateName.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.Mandatory;

					((AutomatedCampaign)pCampaign).TemplateName.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.OptionListId;

					((AutomatedCampaign)pCampaign).TemplateName.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.ResourceId;

					((AutomatedCampaign)pCampaign).TemplateName.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.Modifiable;

					((AutomatedCampaign)pCampaign).TemplateName.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.FieldLabel;

					((AutomatedCampaign)pCampaign).TemplateName.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.FieldName;

					((AutomatedCampaign)pCampaign).TemplateName.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TemplateName.Tag;


					((AutomatedCampaign)pCampaign).Reason.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Reason.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Reason.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Reason.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Reason.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.Value;

					((AutomatedCampaign)pCampaign).Reason.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.Key;

					((AutomatedCampaign)pCampaign).Reason.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.OptionListDefined;

					((AutomatedCampaign)pCampaign).Reason.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Reason.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.Mandatory;

					((AutomatedCampaign)pCampaign).Reason.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.OptionListId;

					((AutomatedCampaign)pCampaign).Reason.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.ResourceId;

					((AutomatedCampaign)pCampaign).Reason.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.Modifiable;

					((AutomatedCampaign)pCampaign).Reason.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.FieldLabel;

					((AutomatedCampaign)pCampaign).Reason.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.FieldName;

					((AutomatedCampaign)pCampaign).Reason.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Reason.Tag;


					((AutomatedCampaign)pCampaign).CompletionComment.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).CompletionComment.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.MustBeUserKey;

					((AutomatedCampaign)pCampaign).CompletionComment.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.MaximumCharacters;

					((AutomatedCampaign)pCampaign).CompletionComment.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.MinimumCharacters;

					((AutomatedCampaign)pCampaign).CompletionComment.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.Value;

					((AutomatedCampaign)pCampaign).CompletionComment.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.Key;

					((AutomatedCampaign)pCampaign).CompletionComment.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.OptionListDefined;

					((AutomatedCampaign)pCampaign).CompletionComment.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CompletionComment.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.Mandatory;

					((AutomatedCampaign)pCampaign).CompletionComment.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.OptionListId;

					((AutomatedCampaign)pCampaign).CompletionComment.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.ResourceId;

					((AutomatedCampaign)pCampaign).CompletionComment.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.Modifiable;

					((AutomatedCampaign)pCampaign).CompletionComment.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.FieldLabel;

					((AutomatedCampaign)pCampaign).CompletionComment.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.FieldName;

					((AutomatedCampaign)pCampaign).CompletionComment.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CompletionComment.Tag;


					((AutomatedCampaign)pCampaign).ActualRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.DecimalPlaces;

					((AutomatedCampaign)pCampaign).ActualRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.MaximumValue;

					((AutomatedCampaign)pCampaign).ActualRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.MinimumValue;

					((AutomatedCampaign)pCampaign).ActualRevenue.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.Value;

					((AutomatedCampaign)pCampaign).ActualRevenue.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.Key;

					((AutomatedCampaign)pCampaign).ActualRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.OptionListDefined;

					((AutomatedCampaign)pCampaign).ActualRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.OptionListExclusive;

					((AutomatedCampaign)pCampaign).ActualRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.Mandatory;

					((AutomatedCampaign)pCampaign).ActualRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.OptionListId;

					((AutomatedCampaign)pCampaign).ActualRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.ResourceId;

					((AutomatedCampaign)pCampaign).ActualRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.Modifiable;

					((AutomatedCampaign)pCampaign).ActualRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.FieldLabel;

					((AutomatedCampaign)pCampaign).ActualRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.FieldName;

					((AutomatedCampaign)pCampaign).ActualRevenue.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ActualRevenue.Tag;


					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.Modifiable;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.NullPossible;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.TimeValue;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.DateValue;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.Value;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.Key;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.Mandatory;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.OptionListId;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.ResourceId;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.FieldLabel;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.FieldName;

					((AutomatedCampaign)pCampaign).CalculatedRevenueDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedRevenueDate.Tag;


					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.DecimalPlaces;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.MaximumValue;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.MinimumValue;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.Value;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.Key;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.OptionListDefined;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.Mandatory;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.OptionListId;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.ResourceId;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.Modifiable;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.FieldLabel;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.FieldName;

					((AutomatedCampaign)pCampaign).CalculatedWonRevenue.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedWonRevenue.Tag;


					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.DecimalPlaces;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.MaximumValue;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.MinimumValue;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.Value;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.Key;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.OptionListDefined;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.Mandatory;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.OptionListId;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.ResourceId;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.Modifiable;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.FieldLabel;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.FieldName;

					((AutomatedCampaign)pCampaign).CalculatedInProgressRevenue.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CalculatedInProgressRevenue.Tag;


					((AutomatedCampaign)pCampaign).ModifiedBy.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).ModifiedBy.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.MustBeUserKey;

					((AutomatedCampaign)pCampaign).ModifiedBy.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.MaximumCharacters;

					((AutomatedCampaign)pCampaign).ModifiedBy.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.MinimumCharacters;

					((AutomatedCampaign)pCampaign).ModifiedBy.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.Value;

					((AutomatedCampaign)pCampaign).ModifiedBy.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.Key;

					((AutomatedCampaign)pCampaign).ModifiedBy.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.OptionListDefined;

					((AutomatedCampaign)pCampaign).ModifiedBy.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.OptionListExclusive;

					((AutomatedCampaign)pCampaign).ModifiedBy.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.Mandatory;

					((AutomatedCampaign)pCampaign).ModifiedBy.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.OptionListId;

					((AutomatedCampaign)pCampaign).ModifiedBy.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.ResourceId;

					((AutomatedCampaign)pCampaign).ModifiedBy.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.Modifiable;

					((AutomatedCampaign)pCampaign).ModifiedBy.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.FieldLabel;

					((AutomatedCampaign)pCampaign).ModifiedBy.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.FieldName;

					((AutomatedCampaign)pCampaign).ModifiedBy.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).ModifiedBy.Tag;


					((AutomatedCampaign)pCampaign).LastUpdateDate.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.Modifiable;

					((AutomatedCampaign)pCampaign).LastUpdateDate.NullPossible = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.NullPossible;

					((AutomatedCampaign)pCampaign).LastUpdateDate.TimeValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.TimeValue;

					((AutomatedCampaign)pCampaign).LastUpdateDate.DateValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.DateValue;

					((AutomatedCampaign)pCampaign).LastUpdateDate.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.Value;

					((AutomatedCampaign)pCampaign).LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					((AutomatedCampaign)pCampaign).LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					((AutomatedCampaign)pCampaign).LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					((AutomatedCampaign)pCampaign).LastUpdateDate.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.Key;

					((AutomatedCampaign)pCampaign).LastUpdateDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.OptionListDefined;

					((AutomatedCampaign)pCampaign).LastUpdateDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.OptionListExclusive;

					((AutomatedCampaign)pCampaign).LastUpdateDate.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.Mandatory;

					((AutomatedCampaign)pCampaign).LastUpdateDate.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.OptionListId;

					((AutomatedCampaign)pCampaign).LastUpdateDate.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.ResourceId;

					((AutomatedCampaign)pCampaign).LastUpdateDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.FieldLabel;

					((AutomatedCampaign)pCampaign).LastUpdateDate.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.FieldName;

					((AutomatedCampaign)pCampaign).LastUpdateDate.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).LastUpdateDate.Tag;


					((AutomatedCampaign)pCampaign).StatusName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).StatusName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.MustBeUserKey;

					((AutomatedCampaign)pCampaign).StatusName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.MaximumCharacters;

					((AutomatedCampaign)pCampaign).StatusName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.MinimumCharacters;

					((AutomatedCampaign)pCampaign).StatusName.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.Value;

					((AutomatedCampaign)pCampaign).StatusName.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.Key;

					((AutomatedCampaign)pCampaign).StatusName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.OptionListDefined;

					((AutomatedCampaign)pCampaign).StatusName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.OptionListExclusive;

					((AutomatedCampaign)pCampaign).StatusName.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.Mandatory;

					((AutomatedCampaign)pCampaign).StatusName.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.OptionListId;

					((AutomatedCampaign)pCampaign).StatusName.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.ResourceId;

					((AutomatedCampaign)pCampaign).StatusName.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.Modifiable;

					((AutomatedCampaign)pCampaign).StatusName.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.FieldLabel;

					((AutomatedCampaign)pCampaign).StatusName.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.FieldName;

					((AutomatedCampaign)pCampaign).StatusName.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).StatusName.Tag;


					((AutomatedCampaign)pCampaign).CampaignId.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).CampaignId.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.MustBeUserKey;

					((AutomatedCampaign)pCampaign).CampaignId.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.MaximumCharacters;

					((AutomatedCampaign)pCampaign).CampaignId.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.MinimumCharacters;

					((AutomatedCampaign)pCampaign).CampaignId.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.Value;

					((AutomatedCampaign)pCampaign).CampaignId.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.Key;

					((AutomatedCampaign)pCampaign).CampaignId.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.OptionListDefined;

					((AutomatedCampaign)pCampaign).CampaignId.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.OptionListExclusive;

					((AutomatedCampaign)pCampaign).CampaignId.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.Mandatory;

					((AutomatedCampaign)pCampaign).CampaignId.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.OptionListId;

					((AutomatedCampaign)pCampaign).CampaignId.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.ResourceId;

					((AutomatedCampaign)pCampaign).CampaignId.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.Modifiable;

					((AutomatedCampaign)pCampaign).CampaignId.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.FieldLabel;

					((AutomatedCampaign)pCampaign).CampaignId.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.FieldName;

					((AutomatedCampaign)pCampaign).CampaignId.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).CampaignId.Tag;


					((AutomatedCampaign)pCampaign).Team.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Team.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Team.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Team.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Team.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.Value;

					((AutomatedCampaign)pCampaign).Team.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.Key;

					((AutomatedCampaign)pCampaign).Team.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.OptionListDefined;

					((AutomatedCampaign)pCampaign).Team.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Team.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.Mandatory;

					((AutomatedCampaign)pCampaign).Team.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.OptionListId;

					((AutomatedCampaign)pCampaign).Team.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.ResourceId;

					((AutomatedCampaign)pCampaign).Team.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.Modifiable;

					((AutomatedCampaign)pCampaign).Team.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.FieldLabel;

					((AutomatedCampaign)pCampaign).Team.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.FieldName;

					((AutomatedCampaign)pCampaign).Team.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Team.Tag;


					((AutomatedCampaign)pCampaign).Template.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Template.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Template.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Template.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Template.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.Value;

					((AutomatedCampaign)pCampaign).Template.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.Key;

					((AutomatedCampaign)pCampaign).Template.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.OptionListDefined;

					((AutomatedCampaign)pCampaign).Template.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Template.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.Mandatory;

					((AutomatedCampaign)pCampaign).Template.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.OptionListId;

					((AutomatedCampaign)pCampaign).Template.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.ResourceId;

					((AutomatedCampaign)pCampaign).Template.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.Modifiable;

					((AutomatedCampaign)pCampaign).Template.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.FieldLabel;

					((AutomatedCampaign)pCampaign).Template.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.FieldName;

					((AutomatedCampaign)pCampaign).Template.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Template.Tag;


					((AutomatedCampaign)pCampaign).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).TypeName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.MustBeUserKey;

					((AutomatedCampaign)pCampaign).TypeName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.MaximumCharacters;

					((AutomatedCampaign)pCampaign).TypeName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.MinimumCharacters;

					((AutomatedCampaign)pCampaign).TypeName.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.Value;

					((AutomatedCampaign)pCampaign).TypeName.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.Key;

					((AutomatedCampaign)pCampaign).TypeName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.OptionListDefined;

					((AutomatedCampaign)pCampaign).TypeName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TypeName.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.Mandatory;

					((AutomatedCampaign)pCampaign).TypeName.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.OptionListId;

					((AutomatedCampaign)pCampaign).TypeName.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.ResourceId;

					((AutomatedCampaign)pCampaign).TypeName.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.Modifiable;

					((AutomatedCampaign)pCampaign).TypeName.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.FieldLabel;

					((AutomatedCampaign)pCampaign).TypeName.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.FieldName;

					((AutomatedCampaign)pCampaign).TypeName.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TypeName.Tag;


					((AutomatedCampaign)pCampaign).Type.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.Value;

					((AutomatedCampaign)pCampaign).Type.MaximumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.MaximumValue;

					((AutomatedCampaign)pCampaign).Type.MinimumValue = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.MinimumValue;

					((AutomatedCampaign)pCampaign).Type.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.Key;

					((AutomatedCampaign)pCampaign).Type.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.OptionListDefined;

					((AutomatedCampaign)pCampaign).Type.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Type.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.Mandatory;

					((AutomatedCampaign)pCampaign).Type.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.OptionListId;

					((AutomatedCampaign)pCampaign).Type.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.ResourceId;

					((AutomatedCampaign)pCampaign).Type.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.Modifiable;

					((AutomatedCampaign)pCampaign).Type.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.FieldLabel;

					((AutomatedCampaign)pCampaign).Type.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.FieldName;

					((AutomatedCampaign)pCampaign).Type.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Type.Tag;


					((AutomatedCampaign)pCampaign).TestStatus = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TestStatus;

					((AutomatedCampaign)pCampaign).IsProductsServicesMandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).IsProductsServicesMandatory;

					((AutomatedCampaign)pCampaign).IsCategoriesMandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).IsCategoriesMandatory;

					((AutomatedCampaign)pCampaign).Status = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Status;

					((AutomatedCampaign)pCampaign).TeamLeader.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).TeamLeader.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.MustBeUserKey;

					((AutomatedCampaign)pCampaign).TeamLeader.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.MaximumCharacters;

					((AutomatedCampaign)pCampaign).TeamLeader.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.MinimumCharacters;

					((AutomatedCampaign)pCampaign).TeamLeader.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.Value;

					((AutomatedCampaign)pCampaign).TeamLeader.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.Key;

					((AutomatedCampaign)pCampaign).TeamLeader.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.OptionListDefined;

					((AutomatedCampaign)pCampaign).TeamLeader.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.OptionListExclusive;

					((AutomatedCampaign)pCampaign).TeamLeader.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.Mandatory;

					((AutomatedCampaign)pCampaign).TeamLeader.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.OptionListId;

					((AutomatedCampaign)pCampaign).TeamLeader.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.ResourceId;

					((AutomatedCampaign)pCampaign).TeamLeader.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.Modifiable;

					((AutomatedCampaign)pCampaign).TeamLeader.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.FieldLabel;

					((AutomatedCampaign)pCampaign).TeamLeader.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.FieldName;

					((AutomatedCampaign)pCampaign).TeamLeader.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).TeamLeader.Tag;


					((AutomatedCampaign)pCampaign).Objective.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.MustBeUserOrGroupKey;

					((AutomatedCampaign)pCampaign).Objective.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.MustBeUserKey;

					((AutomatedCampaign)pCampaign).Objective.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.MaximumCharacters;

					((AutomatedCampaign)pCampaign).Objective.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.MinimumCharacters;

					((AutomatedCampaign)pCampaign).Objective.Value = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.Value;

					((AutomatedCampaign)pCampaign).Objective.Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.Key;

					((AutomatedCampaign)pCampaign).Objective.OptionListDefined = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.OptionListDefined;

					((AutomatedCampaign)pCampaign).Objective.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.OptionListExclusive;

					((AutomatedCampaign)pCampaign).Objective.Mandatory = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.Mandatory;

					((AutomatedCampaign)pCampaign).Objective.OptionListId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.OptionListId;

					((AutomatedCampaign)pCampaign).Objective.ResourceId = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.ResourceId;

					((AutomatedCampaign)pCampaign).Objective.Modifiable = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.Modifiable;

					((AutomatedCampaign)pCampaign).Objective.FieldLabel = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.FieldLabel;

					((AutomatedCampaign)pCampaign).Objective.FieldName = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.FieldName;

					((AutomatedCampaign)pCampaign).Objective.Tag = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Objective.Tag;


					((AutomatedCampaign)pCampaign).OwnerAddressBook = ((Valraria.Data.AutomatedCampaign)pMxCampaign).OwnerAddressBook;

					((AutomatedCampaign)pCampaign).Key = ((Valraria.Data.AutomatedCampaign)pMxCampaign).Key;

				}
			else
				{ 
					// From here to the key, every field is refreshed from the data-layer object
					// after the read: the limits, option-list flags, ids, label, name and tag as
					// well as the value itself.
					pCampaign.Name.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Name.MustBeUserOrGroupKey;

					// MustBeUserKey is copied as a flag of its own next to MustBeUserOrGroupKey.
					// Neither is derived from the other here; both come straight from the
					// data-layer field.
					pCampaign.Name.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Name.MustBeUserKey;

					// The character limits are read from the data-layer object after the read, so
					// they reflect its state then. Any limit the caller had on its own object is
					// overwritten.
					pCampaign.Name.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Name.MaximumCharacters;

					// MinimumCharacters comes back alongside the maximum. Nothing here checks the
					// returned Value against either limit.
					pCampaign.Name.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Name.MinimumCharacters;

					// Unlike the inbound copy, this direction has no null guard and no Modifiable
					// check. Every value the caller sent, including read-only ones it could not
					// change, is replaced by what the data layer holds after the read, and a null
					// there comes back as null.
					pCampaign.Name.Value = ((Valraria.Data.Campaign)pMxCampaign).Name.Value;

					// This is the field's own key, distinct from the campaign key copied at the
					// very end.
					pCampaign.Name.Key = ((Valraria.Data.Campaign)pMxCampaign).Name.Key;

					// OptionListDefined and the flag after it describe the field's option list as
					// the data layer sees it. Both are copied without change.
					pCampaign.Name.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Name.OptionListDefined;

					// OptionListExclusive comes back independently of OptionListDefined. Nothing
					// here makes one depend on the other.
					pCampaign.Name.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Name.OptionListExclusive;

					// Mandatory is only reported. Nothing in this method rejects a campaign whose
					// mandatory fields are empty.
					pCampaign.Name.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Name.Mandatory;

					// The field's OptionListId passes through unchanged, just as the options
					// returned in ReturnValue keep their own OptionListId unchanged, so the two
					// values reach the caller exactly as the data layer has them.
					pCampaign.Name.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Name.OptionListId;

					// ResourceId is copied without interpretation.
					pCampaign.Name.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Name.ResourceId;

					// Modifiable is reported back so the caller can see which fields the data
					// layer will take on a later call. Values the caller sends for fields reported
					// false are ignored on the way in.
					pCampaign.Name.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Name.Modifiable;

					// Copied whether or not it is filled. Nothing here checks for an empty or null
					// label.
					pCampaign.Name.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Name.FieldLabel;

					// FieldName comes back on every call, so the caller can identify the field by
					// it even when the label is empty.
					pCampaign.Name.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Name.FieldName;

					// The Tag comes back from the data-layer object, which was given the caller's
					// tag on the way in only if the field was modifiable.
					pCampaign.Name.Tag = ((Valraria.Data.Campaign)pMxCampaign).Name.Tag;


					// Description is refreshed with the same fifteen members as Name, in the same
					// order.
					pCampaign.Description.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Description.MustBeUserOrGroupKey;

					pCampaign.Description.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Description.MustBeUserKey;

					pCampaign.Description.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Description.MaximumCharacters;

					pCampaign.Description.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Description.MinimumCharacters;

					// Example: the caller sent Description.Value "abc" with the field modifiable,
					// so the data layer received "abc", and whatever it holds after the read is
					// what the caller now sees. Had the field not been modifiable, "abc" would
					// never have gone in and would be replaced here all the same.
					pCampaign.Description.Value = ((Valraria.Data.Campaign)pMxCampaign).Description.Value;

					pCampaign.Description.Key = ((Valraria.Data.Campaign)pMxCampaign).Description.Key;

					pCampaign.Description.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Description.OptionListDefined;

					pCampaign.Description.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Description.OptionListExclusive;

					pCampaign.Description.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Description.Mandatory;

					pCampaign.Description.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Description.OptionListId;

					pCampaign.Description.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Description.ResourceId;

					// The flag returned is the one after the read. The inbound decision used the
					// flag the fresh object had before the read, so the two can differ only if the
					// read changes it.
					pCampaign.Description.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Description.Modifiable;

					pCampaign.Description.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Description.FieldLabel;

					pCampaign.Description.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Description.FieldName;

					pCampaign.Description.Tag = ((Valraria.Data.Campaign)pMxCampaign).Description.Tag;


					// For date fields the plain branch returns NullPossible first and Modifiable
					// near the end. The values returned do not depend on this order.
					pCampaign.StartDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).StartDate.NullPossible;

					// The three value parts come back as separate assignments with no null guard,
					// so a part the data layer leaves null is returned as null, whatever the
					// caller had in it.
					pCampaign.StartDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).StartDate.TimeValue;

					pCampaign.StartDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).StartDate.DateValue;

					pCampaign.StartDate.Value = ((Valraria.Data.Campaign)pMxCampaign).StartDate.Value;

					// The three patterns come from static members of MxDateTime, not from this
					// campaign, so every date field of every campaign returned receives the same
					// patterns.
					pCampaign.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					// The date pattern, like the time pattern, overwrites whatever pattern the
					// caller sent on this field; none of the three is read from the caller.
					pCampaign.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					// The combined pattern is assigned last of the three. It comes from the same
					// static source, so it never varies between fields in one response.
					pCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					// StartDate carries its own key, separate from the campaign key. Every date
					// field has one.
					pCampaign.StartDate.Key = ((Valraria.Data.Campaign)pMxCampaign).StartDate.Key;

					pCampaign.StartDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).StartDate.OptionListDefined;

					pCampaign.StartDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).StartDate.OptionListExclusive;

					// Mandatory on a date is returned as it stands. Nothing here combines it with
					// NullPossible.
					pCampaign.StartDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).StartDate.Mandatory;

					pCampaign.StartDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).StartDate.OptionListId;

					pCampaign.StartDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).StartDate.ResourceId;

					pCampaign.StartDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).StartDate.Modifiable;

					// Date labels are copied under the same PopulateFieldLabels setting as
					// text-field labels.
					pCampaign.StartDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).StartDate.FieldLabel;

					pCampaign.StartDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).StartDate.FieldName;

					pCampaign.StartDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).StartDate.Tag;


					// CompletionDate is refreshed even when the data layer reports it not
					// modifiable, so its value always reflects the data-layer object after the
					// read.
					pCampaign.CompletionDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.NullPossible;

					// A null TimeValue on the data-layer side is passed on as null. The caller's
					// previous time part is not kept.
					pCampaign.CompletionDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.TimeValue;

					pCampaign.CompletionDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.DateValue;

					// Value is taken straight from the data-layer object, like the two parts above
					// it, with no recombination here.
					pCampaign.CompletionDate.Value = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Value;

					pCampaign.CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					pCampaign.CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					pCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					pCampaign.CompletionDate.Key = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Key;

					pCampaign.CompletionDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.OptionListDefined;

					pCampaign.CompletionDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.OptionListExclusive;

					pCampaign.CompletionDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Mandatory;

					pCampaign.CompletionDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.OptionListId;

					pCampaign.CompletionDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.ResourceId;

					pCampaign.CompletionDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Modifiable;

					pCampaign.CompletionDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.FieldLabel;

					pCampaign.CompletionDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.FieldName;

					pCampaign.CompletionDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).CompletionDate.Tag;


					// NullPossible is returned per date field, so CreationDate's can differ from
					// the other dates' values.
					pCampaign.CreationDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.NullPossible;

					pCampaign.CreationDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.TimeValue;

					pCampaign.CreationDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.DateValue;

					// Example: the caller sent a CreationDate Value, but the fresh object reported
					// the field not modifiable. The value was never copied in, and this line
					// overwrites it with the data layer's own CreationDate.
					pCampaign.CreationDate.Value = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.Value;

					pCampaign.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					pCampaign.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					pCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					pCampaign.CreationDate.Key = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.Key;

					pCampaign.CreationDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.OptionListDefined;

					pCampaign.CreationDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.OptionListExclusive;

					pCampaign.CreationDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.Mandatory;

					pCampaign.CreationDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.OptionListId;

					pCampaign.CreationDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.ResourceId;

					pCampaign.CreationDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.Modifiable;

					pCampaign.CreationDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.FieldLabel;

					pCampaign.CreationDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.FieldName;

					pCampaign.CreationDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).CreationDate.Tag;


					// LastModifyDate and LastUpdateDate are copied back separately, with nothing
					// tying one to the other.
					pCampaign.LastModifyDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.NullPossible;

					pCampaign.LastModifyDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.TimeValue;

					pCampaign.LastModifyDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.DateValue;

					pCampaign.LastModifyDate.Value = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Value;

					pCampaign.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					pCampaign.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					pCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					pCampaign.LastModifyDate.Key = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Key;

					pCampaign.LastModifyDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.OptionListDefined;

					pCampaign.LastModifyDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.OptionListExclusive;

					pCampaign.LastModifyDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Mandatory;

					pCampaign.LastModifyDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.OptionListId;

					pCampaign.LastModifyDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.ResourceId;

					pCampaign.LastModifyDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Modifiable;

					pCampaign.LastModifyDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.FieldLabel;

					pCampaign.LastModifyDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.FieldName;

					pCampaign.LastModifyDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).LastModifyDate.Tag;


					// Creator returns the full set of text metadata, including both key-constraint
					// flags.
					pCampaign.Creator.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Creator.MustBeUserOrGroupKey;

					pCampaign.Creator.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Creator.MustBeUserKey;

					pCampaign.Creator.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Creator.MaximumCharacters;

					pCampaign.Creator.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Creator.MinimumCharacters;

					// Any value the caller sent for Creator while it was not modifiable is
					// overwritten here, so the caller's object never keeps a value the data layer
					// did not take.
					pCampaign.Creator.Value = ((Valraria.Data.Campaign)pMxCampaign).Creator.Value;

					pCampaign.Creator.Key = ((Valraria.Data.Campaign)pMxCampaign).Creator.Key;

					pCampaign.Creator.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Creator.OptionListDefined;

					pCampaign.Creator.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Creator.OptionListExclusive;

					pCampaign.Creator.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Creator.Mandatory;

					pCampaign.Creator.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Creator.OptionListId;

					pCampaign.Creator.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Creator.ResourceId;

					pCampaign.Creator.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Creator.Modifiable;

					pCampaign.Creator.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Creator.FieldLabel;

					pCampaign.Creator.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Creator.FieldName;

					pCampaign.Creator.Tag = ((Valraria.Data.Campaign)pMxCampaign).Creator.Tag;


					// Owner is refreshed with the same fifteen members as Creator. The two blocks
					// do not depend on each other.
					pCampaign.Owner.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Owner.MustBeUserOrGroupKey;

					pCampaign.Owner.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Owner.MustBeUserKey;

					pCampaign.Owner.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Owner.MaximumCharacters;

					pCampaign.Owner.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Owner.MinimumCharacters;

					pCampaign.Owner.Value = ((Valraria.Data.Campaign)pMxCampaign).Owner.Value;

					pCampaign.Owner.Key = ((Valraria.Data.Campaign)pMxCampaign).Owner.Key;

					pCampaign.Owner.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Owner.OptionListDefined;

					pCampaign.Owner.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Owner.OptionListExclusive;

					pCampaign.Owner.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Owner.Mandatory;

					pCampaign.Owner.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Owner.OptionListId;

					pCampaign.Owner.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Owner.ResourceId;

					pCampaign.Owner.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Owner.Modifiable;

					pCampaign.Owner.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Owner.FieldLabel;

					pCampaign.Owner.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Owner.FieldName;

					pCampaign.Owner.Tag = ((Valraria.Data.Campaign)pMxCampaign).Owner.Tag;


					// Amount fields also return DecimalPlaces and the value range, so the caller
					// can check input against the data layer's limits before the next call.
					pCampaign.Budget.DecimalPlaces = ((Valraria.Data.Campaign)pMxCampaign).Budget.DecimalPlaces;

					// The range is copied as two independent values. Nothing here checks that
					// MinimumValue is below MaximumValue or that Value lies between them.
					pCampaign.Budget.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).Budget.MaximumValue;

					pCampaign.Budget.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).Budget.MinimumValue;

					// Budget.Value returns whatever the data layer holds, so when Budget was not
					// modifiable the caller's amount is replaced rather than echoed.
					pCampaign.Budget.Value = ((Valraria.Data.Campaign)pMxCampaign).Budget.Value;

					pCampaign.Budget.Key = ((Valraria.Data.Campaign)pMxCampaign).Budget.Key;

					pCampaign.Budget.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Budget.OptionListDefined;

					pCampaign.Budget.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Budget.OptionListExclusive;

					pCampaign.Budget.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Budget.Mandatory;

					pCampaign.Budget.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Budget.OptionListId;

					pCampaign.Budget.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Budget.ResourceId;

					pCampaign.Budget.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Budget.Modifiable;

					pCampaign.Budget.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Budget.FieldLabel;

					pCampaign.Budget.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Budget.FieldName;

					pCampaign.Budget.Tag = ((Valraria.Data.Campaign)pMxCampaign).Budget.Tag;


					// ForecastRevenue gets the same amount metadata as Budget: decimal places and
					// range, then the value, then field metadata.
					pCampaign.ForecastRevenue.DecimalPlaces = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.DecimalPlaces;

					pCampaign.ForecastRevenue.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.MaximumValue;

					pCampaign.ForecastRevenue.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.MinimumValue;

					// Example: the caller sends 500 and the field is modifiable, so 500 went in.
					// If the data layer still holds 500 after the read, 500 comes back; otherwise
					// its own figure does.
					pCampaign.ForecastRevenue.Value = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Value;

					pCampaign.ForecastRevenue.Key = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Key;

					pCampaign.ForecastRevenue.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.OptionListDefined;

					pCampaign.ForecastRevenue.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.OptionListExclusive;

					pCampaign.ForecastRevenue.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Mandatory;

					pCampaign.ForecastRevenue.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.OptionListId;

					pCampaign.ForecastRevenue.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.ResourceId;

					pCampaign.ForecastRevenue.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Modifiable;

					pCampaign.ForecastRevenue.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.FieldLabel;

					pCampaign.ForecastRevenue.FieldName = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.FieldName;

					pCampaign.ForecastRevenue.Tag = ((Valraria.Data.Campaign)pMxCampaign).ForecastRevenue.Tag;


					// TemplateDuration is returned with character limits and key-constraint flags,
					// matching how it was null-checked as text on the way in.
					pCampaign.TemplateDuration.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.MustBeUserOrGroupKey;

					pCampaign.TemplateDuration.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.MustBeUserKey;

					pCampaign.TemplateDuration.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.MaximumCharacters;

					pCampaign.TemplateDuration.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.MinimumCharacters;

					pCampaign.TemplateDuration.Value = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Value;

					pCampaign.TemplateDuration.Key = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Key;

					pCampaign.TemplateDuration.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.OptionListDefined;

					pCampaign.TemplateDuration.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.OptionListExclusive;

					pCampaign.TemplateDuration.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Mandatory;

					pCampaign.TemplateDuration.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.OptionListId;

					pCampaign.TemplateDuration.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.ResourceId;

					pCampaign.TemplateDuration.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Modifiable;

					pCampaign.TemplateDuration.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.FieldLabel;

					pCampaign.TemplateDuration.FieldName = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.FieldName;

					pCampaign.TemplateDuration.Tag = ((Valraria.Data.Campaign)pMxCampaign).TemplateDuration.Tag;


					// The TemplateName block copies exactly the members TemplateDuration's does.
					pCampaign.TemplateName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.MustBeUserOrGroupKey;

					pCampaign.TemplateName.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.MustBeUserKey;

					pCampaign.TemplateName.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.MaximumCharacters;

					pCampaign.TemplateName.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.MinimumCharacters;

					pCampaign.TemplateName.Value = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.Value;

					pCampaign.TemplateName.Key = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.Key;

					pCampaign.TemplateName.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.OptionListDefined;

					pCampaign.TemplateName.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.OptionListExclusive;

					pCampaign.TemplateName.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.Mandatory;

					pCampaign.TemplateName.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.OptionListId;

					pCampaign.TemplateName.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.ResourceId;

					pCampaign.TemplateName.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.Modifiable;

					pCampaign.TemplateName.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.FieldLabel;

					pCampaign.TemplateName.FieldName = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.FieldName;

					pCampaign.TemplateName.Tag = ((Valraria.Data.Campaign)pMxCampaign).TemplateName.Tag;


					// Reason is refreshed in full like every other field. The copy-back does not
					// depend on which field the returned options belong to.
					pCampaign.Reason.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Reason.MustBeUserOrGroupKey;

					pCampaign.Reason.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Reason.MustBeUserKey;

					pCampaign.Reason.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Reason.MaximumCharacters;

					pCampaign.Reason.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Reason.MinimumCharacters;

					pCampaign.Reason.Value = ((Valraria.Data.Campaign)pMxCampaign).Reason.Value;

					pCampaign.Reason.Key = ((Valraria.Data.Campaign)pMxCampaign).Reason.Key;

					pCampaign.Reason.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Reason.OptionListDefined;

					pCampaign.Reason.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Reason.OptionListExclusive;

					pCampaign.Reason.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Reason.Mandatory;

					pCampaign.Reason.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Reason.OptionListId;

					pCampaign.Reason.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Reason.ResourceId;

					pCampaign.Reason.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Reason.Modifiable;

					pCampaign.Reason.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Reason.FieldLabel;

					pCampaign.Reason.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Reason.FieldName;

					pCampaign.Reason.Tag = ((Valraria.Data.Campaign)pMxCampaign).Reason.Tag;


					// The CompletionComment block repeats the text-field member set.
					pCampaign.CompletionComment.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.MustBeUserOrGroupKey;

					pCampaign.CompletionComment.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.MustBeUserKey;

					pCampaign.CompletionComment.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.MaximumCharacters;

					pCampaign.CompletionComment.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.MinimumCharacters;

					pCampaign.CompletionComment.Value = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Value;

					pCampaign.CompletionComment.Key = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Key;

					pCampaign.CompletionComment.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.OptionListDefined;

					pCampaign.CompletionComment.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.OptionListExclusive;

					pCampaign.CompletionComment.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Mandatory;

					pCampaign.CompletionComment.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.OptionListId;

					pCampaign.CompletionComment.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.ResourceId;

					pCampaign.CompletionComment.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Modifiable;

					pCampaign.CompletionComment.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.FieldLabel;

					pCampaign.CompletionComment.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.FieldName;

					pCampaign.CompletionComment.Tag = ((Valraria.Data.Campaign)pMxCampaign).CompletionComment.Tag;


					// ActualRevenue returns DecimalPlaces first, as the other amount fields do.
					pCampaign.ActualRevenue.DecimalPlaces = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.DecimalPlaces;

					pCampaign.ActualRevenue.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.MaximumValue;

					pCampaign.ActualRevenue.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.MinimumValue;

					// Value comes back with no rounding to DecimalPlaces; both are copied as the
					// data layer holds them.
					pCampaign.ActualRevenue.Value = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Value;

					pCampaign.ActualRevenue.Key = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Key;

					pCampaign.ActualRevenue.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.OptionListDefined;

					pCampaign.ActualRevenue.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.OptionListExclusive;

					pCampaign.ActualRevenue.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Mandatory;

					pCampaign.ActualRevenue.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.OptionListId;

					pCampaign.ActualRevenue.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.ResourceId;

					pCampaign.ActualRevenue.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Modifiable;

					pCampaign.ActualRevenue.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.FieldLabel;

					pCampaign.ActualRevenue.FieldName = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.FieldName;

					pCampaign.ActualRevenue.Tag = ((Valraria.Data.Campaign)pMxCampaign).ActualRevenue.Tag;


					// Same date copy-back as the other date fields: value parts first, then the
					// shared patterns, then metadata.
					pCampaign.CalculatedRevenueDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.NullPossible;

					pCampaign.CalculatedRevenueDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.TimeValue;

					pCampaign.CalculatedRevenueDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.DateValue;

					pCampaign.CalculatedRevenueDate.Value = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Value;

					pCampaign.CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					pCampaign.CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					pCampaign.CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					pCampaign.CalculatedRevenueDate.Key = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Key;

					pCampaign.CalculatedRevenueDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.OptionListDefined;

					pCampaign.CalculatedRevenueDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.OptionListExclusive;

					pCampaign.CalculatedRevenueDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Mandatory;

					pCampaign.CalculatedRevenueDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.OptionListId;

					pCampaign.CalculatedRevenueDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.ResourceId;

					pCampaign.CalculatedRevenueDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Modifiable;

					pCampaign.CalculatedRevenueDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.FieldLabel;

					pCampaign.CalculatedRevenueDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.FieldName;

					pCampaign.CalculatedRevenueDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).CalculatedRevenueDate.Tag;


					// CalculatedWonRevenue is refreshed with the amount-field set. Its Modifiable
					// flag comes back too, whatever value was taken on the way in.
					pCampaign.CalculatedWonRevenue.DecimalPlaces = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.DecimalPlaces;

					pCampaign.CalculatedWonRevenue.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.MaximumValue;

					pCampaign.CalculatedWonRevenue.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.MinimumValue;

					pCampaign.CalculatedWonRevenue.Value = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Value;

					pCampaign.CalculatedWonRevenue.Key = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Key;

					pCampaign.CalculatedWonRevenue.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.OptionListDefined;

					pCampaign.CalculatedWonRevenue.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.OptionListExclusive;

					pCampaign.CalculatedWonRevenue.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Mandatory;

					pCampaign.CalculatedWonRevenue.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.OptionListId;

					pCampaign.CalculatedWonRevenue.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.ResourceId;

					pCampaign.CalculatedWonRevenue.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Modifiable;

					pCampaign.CalculatedWonRevenue.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.FieldLabel;

					pCampaign.CalculatedWonRevenue.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.FieldName;

					pCampaign.CalculatedWonRevenue.Tag = ((Valraria.Data.Campaign)pMxCampaign).CalculatedWonRevenue.Tag;


					// CalculatedInProgressRevenue gets the same treatment. The two calculated
					// amounts are copied independently.
					pCampaign.CalculatedInProgressRevenue.DecimalPlaces = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.DecimalPlaces;

					pCampaign.CalculatedInProgressRevenue.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.MaximumValue;

					pCampaign.CalculatedInProgressRevenue.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.MinimumValue;

					pCampaign.CalculatedInProgressRevenue.Value = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Value;

					pCampaign.CalculatedInProgressRevenue.Key = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Key;

					pCampaign.CalculatedInProgressRevenue.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.OptionListDefined;

					pCampaign.CalculatedInProgressRevenue.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.OptionListExclusive;

					pCampaign.CalculatedInProgressRevenue.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Mandatory;

					pCampaign.CalculatedInProgressRevenue.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.OptionListId;

					pCampaign.CalculatedInProgressRevenue.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.ResourceId;

					pCampaign.CalculatedInProgressRevenue.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Modifiable;

					pCampaign.CalculatedInProgressRevenue.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.FieldLabel;

					pCampaign.CalculatedInProgressRevenue.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.FieldName;

					pCampaign.CalculatedInProgressRevenue.Tag = ((Valraria.Data.Campaign)pMxCampaign).CalculatedInProgressRevenue.Tag;


					// ModifiedBy comes back from the data-layer object like the other text fields.
					// Nothing here fills it from the login string.
					pCampaign.ModifiedBy.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.MustBeUserOrGroupKey;

					pCampaign.ModifiedBy.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.MustBeUserKey;

					pCampaign.ModifiedBy.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.MaximumCharacters;

					pCampaign.ModifiedBy.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.MinimumCharacters;

					pCampaign.ModifiedBy.Value = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Value;

					pCampaign.ModifiedBy.Key = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Key;

					pCampaign.ModifiedBy.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.OptionListDefined;

					pCampaign.ModifiedBy.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.OptionListExclusive;

					pCampaign.ModifiedBy.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Mandatory;

					pCampaign.ModifiedBy.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.OptionListId;

					pCampaign.ModifiedBy.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.ResourceId;

					pCampaign.ModifiedBy.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Modifiable;

					pCampaign.ModifiedBy.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.FieldLabel;

					pCampaign.ModifiedBy.FieldName = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.FieldName;

					pCampaign.ModifiedBy.Tag = ((Valraria.Data.Campaign)pMxCampaign).ModifiedBy.Tag;


					// LastUpdateDate follows the same date copy-back as LastModifyDate, with its
					// own NullPossible flag.
					pCampaign.LastUpdateDate.NullPossible = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.NullPossible;

					pCampaign.LastUpdateDate.TimeValue = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.TimeValue;

					pCampaign.LastUpdateDate.DateValue = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.DateValue;

					pCampaign.LastUpdateDate.Value = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Value;

					pCampaign.LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

					pCampaign.LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

					pCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

					pCampaign.LastUpdateDate.Key = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Key;

					pCampaign.LastUpdateDate.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.OptionListDefined;

					pCampaign.LastUpdateDate.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.OptionListExclusive;

					pCampaign.LastUpdateDate.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Mandatory;

					pCampaign.LastUpdateDate.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.OptionListId;

					pCampaign.LastUpdateDate.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.ResourceId;

					pCampaign.LastUpdateDate.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Modifiable;

					pCampaign.LastUpdateDate.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.FieldLabel;

					pCampaign.LastUpdateDate.FieldName = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.FieldName;

					pCampaign.LastUpdateDate.Tag = ((Valraria.Data.Campaign)pMxCampaign).LastUpdateDate.Tag;


					// StatusName is refreshed here and Status separately further down, with no
					// check that the two match.
					pCampaign.StatusName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).StatusName.MustBeUserOrGroupKey;

					pCampaign.StatusName.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).StatusName.MustBeUserKey;

					pCampaign.StatusName.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).StatusName.MaximumCharacters;

					pCampaign.StatusName.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).StatusName.MinimumCharacters;

					pCampaign.StatusName.Value = ((Valraria.Data.Campaign)pMxCampaign).StatusName.Value;

					pCampaign.StatusName.Key = ((Valraria.Data.Campaign)pMxCampaign).StatusName.Key;

					pCampaign.StatusName.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).StatusName.OptionListDefined;

					pCampaign.StatusName.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).StatusName.OptionListExclusive;

					pCampaign.StatusName.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).StatusName.Mandatory;

					pCampaign.StatusName.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).StatusName.OptionListId;

					pCampaign.StatusName.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).StatusName.ResourceId;

					pCampaign.StatusName.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).StatusName.Modifiable;

					pCampaign.StatusName.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).StatusName.FieldLabel;

					pCampaign.StatusName.FieldName = ((Valraria.Data.Campaign)pMxCampaign).StatusName.FieldName;

					pCampaign.StatusName.Tag = ((Valraria.Data.Campaign)pMxCampaign).StatusName.Tag;


					// CampaignId returns as a field with its own Key, separate from the campaign
					// Key assigned last.
					pCampaign.CampaignId.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.MustBeUserOrGroupKey;

					pCampaign.CampaignId.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.MustBeUserKey;

					pCampaign.CampaignId.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.MaximumCharacters;

					pCampaign.CampaignId.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.MinimumCharacters;

					// Example: the caller sends a CampaignId value while it is not modifiable, so
					// the value is dropped on the way in, and the data layer's CampaignId is what
					// the caller holds after this line.
					pCampaign.CampaignId.Value = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.Value;

					pCampaign.CampaignId.Key = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.Key;

					pCampaign.CampaignId.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.OptionListDefined;

					pCampaign.CampaignId.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.OptionListExclusive;

					pCampaign.CampaignId.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.Mandatory;

					pCampaign.CampaignId.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.OptionListId;

					pCampaign.CampaignId.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.ResourceId;

					pCampaign.CampaignId.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.Modifiable;

					pCampaign.CampaignId.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.FieldLabel;

					pCampaign.CampaignId.FieldName = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.FieldName;

					pCampaign.CampaignId.Tag = ((Valraria.Data.Campaign)pMxCampaign).CampaignId.Tag;


					// Team returns the text-field member set, independently of TeamLeader further
					// down.
					pCampaign.Team.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Team.MustBeUserOrGroupKey;

					pCampaign.Team.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Team.MustBeUserKey;

					pCampaign.Team.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Team.MaximumCharacters;

					pCampaign.Team.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Team.MinimumCharacters;

					pCampaign.Team.Value = ((Valraria.Data.Campaign)pMxCampaign).Team.Value;

					pCampaign.Team.Key = ((Valraria.Data.Campaign)pMxCampaign).Team.Key;

					pCampaign.Team.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Team.OptionListDefined;

					pCampaign.Team.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Team.OptionListExclusive;

					pCampaign.Team.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Team.Mandatory;

					pCampaign.Team.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Team.OptionListId;

					pCampaign.Team.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Team.ResourceId;

					pCampaign.Team.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Team.Modifiable;

					pCampaign.Team.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Team.FieldLabel;

					pCampaign.Team.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Team.FieldName;

					pCampaign.Team.Tag = ((Valraria.Data.Campaign)pMxCampaign).Team.Tag;


					// Template is refreshed independently of TemplateName and TemplateDuration.
					pCampaign.Template.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Template.MustBeUserOrGroupKey;

					pCampaign.Template.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Template.MustBeUserKey;

					pCampaign.Template.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Template.MaximumCharacters;

					pCampaign.Template.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Template.MinimumCharacters;

					pCampaign.Template.Value = ((Valraria.Data.Campaign)pMxCampaign).Template.Value;

					pCampaign.Template.Key = ((Valraria.Data.Campaign)pMxCampaign).Template.Key;

					pCampaign.Template.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Template.OptionListDefined;

					pCampaign.Template.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Template.OptionListExclusive;

					pCampaign.Template.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Template.Mandatory;

					pCampaign.Template.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Template.OptionListId;

					pCampaign.Template.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Template.ResourceId;

					pCampaign.Template.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Template.Modifiable;

					pCampaign.Template.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Template.FieldLabel;

					pCampaign.Template.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Template.FieldName;

					pCampaign.Template.Tag = ((Valraria.Data.Campaign)pMxCampaign).Template.Tag;


					// TypeName is refreshed as a text field with character limits.
					pCampaign.TypeName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).TypeName.MustBeUserOrGroupKey;

					pCampaign.TypeName.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).TypeName.MustBeUserKey;

					pCampaign.TypeName.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TypeName.MaximumCharacters;

					pCampaign.TypeName.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TypeName.MinimumCharacters;

					// TypeName.Value and Type.Value are copied independently, so the caller
					// receives each as the data layer holds it.
					pCampaign.TypeName.Value = ((Valraria.Data.Campaign)pMxCampaign).TypeName.Value;

					pCampaign.TypeName.Key = ((Valraria.Data.Campaign)pMxCampaign).TypeName.Key;

					pCampaign.TypeName.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).TypeName.OptionListDefined;

					pCampaign.TypeName.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).TypeName.OptionListExclusive;

					pCampaign.TypeName.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).TypeName.Mandatory;

					pCampaign.TypeName.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).TypeName.OptionListId;

					pCampaign.TypeName.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).TypeName.ResourceId;

					pCampaign.TypeName.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).TypeName.Modifiable;

					pCampaign.TypeName.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).TypeName.FieldLabel;

					pCampaign.TypeName.FieldName = ((Valraria.Data.Campaign)pMxCampaign).TypeName.FieldName;

					pCampaign.TypeName.Tag = ((Valraria.Data.Campaign)pMxCampaign).TypeName.Tag;


					// These two flags are only reported back to the caller. Nothing here copies
					// them inbound, so values the caller sets on them have no effect on the read.
					pCampaign.IsProductsServicesMandatory = ((Valraria.Data.Campaign)pMxCampaign).IsProductsServicesMandatory;

					pCampaign.IsCategoriesMandatory = ((Valraria.Data.Campaign)pMxCampaign).IsCategoriesMandatory;

					// Type is returned after the two mandatory flags. Its limits and option-list
					// data are refreshed like the other fields.
					pCampaign.Type.Value = ((Valraria.Data.Campaign)pMxCampaign).Type.Value;

					// Type returns MaximumValue and MinimumValue instead of character limits, and
					// no DecimalPlaces is copied for it.
					pCampaign.Type.MaximumValue = ((Valraria.Data.Campaign)pMxCampaign).Type.MaximumValue;

					pCampaign.Type.MinimumValue = ((Valraria.Data.Campaign)pMxCampaign).Type.MinimumValue;

					pCampaign.Type.Key = ((Valraria.Data.Campaign)pMxCampaign).Type.Key;

					pCampaign.Type.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Type.OptionListDefined;

					pCampaign.Type.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Type.OptionListExclusive;

					pCampaign.Type.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Type.Mandatory;

					pCampaign.Type.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Type.OptionListId;

					pCampaign.Type.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Type.ResourceId;

					pCampaign.Type.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Type.Modifiable;

					pCampaign.Type.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Type.FieldLabel;

					pCampaign.Type.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Type.FieldName;

					pCampaign.Type.Tag = ((Valraria.Data.Campaign)pMxCampaign).Type.Tag;


					// Status is copied in both directions with no Modifiable check, so it always
					// goes to the data layer as sent and always comes back as the data layer holds
					// it.
					pCampaign.Status = ((Valraria.Data.Campaign)pMxCampaign).Status;


					// TeamLeader is refreshed with the full text-field set after Status, the same
					// position it has on the way in.
					pCampaign.TeamLeader.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.MustBeUserOrGroupKey;

					pCampaign.TeamLeader.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.MustBeUserKey;

					pCampaign.TeamLeader.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.MaximumCharacters;

					pCampaign.TeamLeader.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.MinimumCharacters;

					// A TeamLeader value the caller sent while the field was not modifiable is
					// replaced here by the data layer's value.
					pCampaign.TeamLeader.Value = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Value;

					pCampaign.TeamLeader.Key = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Key;

					pCampaign.TeamLeader.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.OptionListDefined;

					pCampaign.TeamLeader.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.OptionListExclusive;

					pCampaign.TeamLeader.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Mandatory;

					pCampaign.TeamLeader.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.OptionListId;

					pCampaign.TeamLeader.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.ResourceId;

					pCampaign.TeamLeader.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Modifiable;

					pCampaign.TeamLeader.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.FieldLabel;

					pCampaign.TeamLeader.FieldName = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.FieldName;

					pCampaign.TeamLeader.Tag = ((Valraria.Data.Campaign)pMxCampaign).TeamLeader.Tag;


					// Objective is the last field object refreshed before the address book and the
					// campaign key.
					pCampaign.Objective.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)pMxCampaign).Objective.MustBeUserOrGroupKey;

					pCampaign.Objective.MustBeUserKey = ((Valraria.Data.Campaign)pMxCampaign).Objective.MustBeUserKey;

					pCampaign.Objective.MaximumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Objective.MaximumCharacters;

					pCampaign.Objective.MinimumCharacters = ((Valraria.Data.Campaign)pMxCampaign).Objective.MinimumCharacters;

					// Objective.Value comes back without a guard, like every value in this branch.
					pCampaign.Objective.Value = ((Valraria.Data.Campaign)pMxCampaign).Objective.Value;

					pCampaign.Objective.Key = ((Valraria.Data.Campaign)pMxCampaign).Objective.Key;

					pCampaign.Objective.OptionListDefined = ((Valraria.Data.Campaign)pMxCampaign).Objective.OptionListDefined;

					pCampaign.Objective.OptionListExclusive = ((Valraria.Data.Campaign)pMxCampaign).Objective.OptionListExclusive;

					pCampaign.Objective.Mandatory = ((Valraria.Data.Campaign)pMxCampaign).Objective.Mandatory;

					pCampaign.Objective.OptionListId = ((Valraria.Data.Campaign)pMxCampaign).Objective.OptionListId;

					pCampaign.Objective.ResourceId = ((Valraria.Data.Campaign)pMxCampaign).Objective.ResourceId;

					pCampaign.Objective.Modifiable = ((Valraria.Data.Campaign)pMxCampaign).Objective.Modifiable;

					pCampaign.Objective.FieldLabel = ((Valraria.Data.Campaign)pMxCampaign).Objective.FieldLabel;

					pCampaign.Objective.FieldName = ((Valraria.Data.Campaign)pMxCampaign).Objective.FieldName;

					pCampaign.Objective.Tag = ((Valraria.Data.Campaign)pMxCampaign).Objective.Tag;


					// Assigned without a null check, so a caller-supplied owner address book is
					// replaced by whatever the data layer holds, even if that is null. The
					// automated branch does the same.
					pCampaign.OwnerAddressBook = ((Valraria.Data.Campaign)pMxCampaign).OwnerAddressBook;

					// The key is copied back last. It is either the key the caller sent, via
					// ResetKey, or the one the new object started with when the caller sent none.
					pCampaign.Key = ((Valraria.Data.Campaign)pMxCampaign).Key;

				}
				//Populate the output parameters
				ReturnValue = new Option[__CampaignAccessReadKeyFieldListListResult.Count];

				// The array length always equals Count, so an empty option list gives a
				// zero-length array, not null, and the loop body never runs.
				for(int i = 0; i<__CampaignAccessReadKeyFieldListListResult.Count; i++)
				{
				// A new Option is built for each entry, and exactly these ten members are copied.
				// Anything else the data-layer option carries does not reach the caller.
				ReturnValue[i] = new Option();
				// Each option's Tag is copied as is, alongside the values shown to the caller.
				ReturnValue[i].Tag = __CampaignAccessReadKeyFieldListListResult[i].Tag ;
				// Default is copied for each entry as is. Nothing here makes sure that at most one
				// option is marked.
				ReturnValue[i].Default = __CampaignAccessReadKeyFieldListListResult[i].Default ;
				// Inactive entries are copied like any others. Nothing filters them out, so the
				// caller receives inactive options too and can check this flag.
				ReturnValue[i].Inactive = __CampaignAccessReadKeyFieldListListResult[i].Inactive ;
				// Each option lands at the same index it had in the data layer's list, so the
				// order returned is the data layer's order. Nothing here sorts by this value.
				ReturnValue[i].AlternateSortValue = __CampaignAccessReadKeyFieldListListResult[i].AlternateSortValue ;
				// FieldValue and DisplayValue below are copied as two separate strings; neither is
				// derived from the other here.
				ReturnValue[i].FieldValue = __CampaignAccessReadKeyFieldListListResult[i].FieldValue ;
				// DisplayValue is passed on unchanged, with no formatting or lookup.
				ReturnValue[i].DisplayValue = __CampaignAccessReadKeyFieldListListResult[i].DisplayValue ;
				// Both list ids are copied: this internal one and the OptionListId below.
				ReturnValue[i].InternalOptionListId = __CampaignAccessReadKeyFieldListListResult[i].InternalOptionListId ;
				// This is the option's own list id, which comes through unchanged, like the
				// field-level OptionListId in pCampaign.
				ReturnValue[i].OptionListId = __CampaignAccessReadKeyFieldListListResult[i].OptionListId ;
				// Each option carries its own owner address book, copied independently of the
				// campaign's OwnerAddressBook.
				ReturnValue[i].OwnerAddressBook = __CampaignAccessReadKeyFieldListListResult[i].OwnerAddressBook ;
				// Each option carries its own key, separate from the campaign key returned in
				// pCampaign.
				ReturnValue[i].Key = __CampaignAccessReadKeyFieldListListResult[i].Key ;
				}
			}
			catch(Valraria.Data.MxException e)
			{
				// Only MxException ends up here. On this path ReturnValue is never assigned, so
				// the caller gets back the array it sent, and pCampaign holds whatever the
				// copy-back reached before the throw; if the throw came from the read or earlier,
				// that is the caller's own input unchanged.
				boolCall=false;
				// A new object is created on each failure. Only the exception's ErrorDetail and
				// ErrorMessage are read from it, so nothing else, such as its stack trace, reaches
				// the caller.
				errMsg=new ErrorMessage();
	// Both the detail and the message come straight from the exception, with no rewording, so the
	// caller sees the data layer's own text.
	errMsg.Detail = e.ErrorDetail;
	// If the exception's ErrorMessage is null, the caller gets a non-null ErrorMessage whose
	// Message is null. Nothing here substitutes text.
	errMsg.Message = e.ErrorMessage;
			}
			// The return value mirrors errMsg: true means errMsg is null, false means errMsg holds
			// the data layer's message and detail.
			return boolCall;
	   }
	}
}
