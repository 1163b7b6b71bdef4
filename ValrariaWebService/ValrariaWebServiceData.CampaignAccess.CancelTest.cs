/*
 * Exposes two web service calls, one cancelling an automated campaign test and one updating a
 * resource. Each gets an AddressBookMaster, creates an access object from the login string with
 * PopulateFieldLabels turned off, and runs one operation. An MxException becomes a false return
 * plus an ErrorMessage holding the exception's detail and message. Other exception types are not
 * caught here.
 */
using System;
using System.Web;
using System.Web.Services;


using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool CampaignAccessCancelTest(string sLoginString, string autoCampaignKey, out ErrorMessage errMsg)
	{
		bool success = true;
		// errMsg is an out parameter, so it must be set on every path; null is what callers see on
		// success.
		errMsg = null;

		try
		{
			AddressBookMaster abm = this.GetAddressBookMaster();
			CampaignAccess ca = abm.CreateCampaignAccess(sLoginString);
			ca.PopulateFieldLabels = false;
			ca.CancelTest(autoCampaignKey);
		}
		catch (MxException mxe)
		{
			// Only MxException is turned into an error result; anything else propagates to the web
			// service runtime.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}

		return(success);
	}

	[WebMethod]
	public bool ResourceAccessUpdate(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			AddressBookMaster abm = this.GetAddressBookMaster();
			ResourceAccess ra = abm.CreateResourceAccess(sLoginString);
			ra.PopulateFieldLabels = false;

			//
			//	Create a new blank resource
			//
			Valraria.Data.Resource mxResource = new Valraria.Data.Resource();

			//
			//	Retrieve an existing resource
			//
			if (resource.Key != null && resource.Key.Length > 0)
			{
				// With a null or empty key nothing is reset, so Update receives a fresh resource
				// with no key.
				mxResource.ResetKey(resource.Key);
			}

			//
			//	Update the Resource
			//
			if (mxResource.Name.Modifiable == true)
			{
				// A null incoming name value leaves mxResource's value as it is, while Tag is
				// copied even when null.
				if (resource.Name.Value != null)
				{
					mxResource.Name.Value = resource.Name.Value;
				}

				mxResource.Name.Tag = resource.Name.Tag;
			}

			mxResource.Type = resource.Type;

			// A null owner address book is skipped rather than overwriting mxResource's value.
			if (resource.OwnerAddressBook != null)
			{
				mxResource.OwnerAddressBook = resource.OwnerAddressBook;
			}

			ra.Update(mxResource);

			//
			//	Return the Resource data
			//
			resource.Name.MustBeUserOrGroupKey = mxResource.Name.MustBeUserOrGroupKey;
			// These constraints are never read from the caller; they come only from mxResource
			// after Update.
			resource.Name.MustBeUserKey = mxResource.Name.MustBeUserKey;
			resource.Name.MaximumCharacters = mxResource.Name.MaximumCharacters;
			resource.Name.MinimumCharacters = mxResource.Name.MinimumCharacters;
			resource.Name.Value = mxResource.Name.Value;
			resource.Name.Key = mxResource.Name.Key;
			resource.Name.OptionListDefined = mxResource.Name.OptionListDefined;
			resource.Name.OptionListExclusive = mxResource.Name.OptionListExclusive;
			resource.Name.Mandatory = mxResource.Name.Mandatory;
			resource.Name.OptionListId = mxResource.Name.OptionListId;
			resource.Name.ResourceId = mxResource.Name.ResourceId;
			resource.Name.Modifiable = mxResource.Name.Modifiable;
			resource.Name.FieldLabel = mxResource.Name.FieldLabel;
			resource.Name.FieldName = mxResource.Name.FieldName;
			resource.Name.Tag = mxResource.Name.Tag;
			resource.Type = mxResource.Type;
			resource.OwnerAddressBook = mxResource.OwnerAddressBook;
			// The caller gets whatever key mxResource holds after Update.
			resource.Key = mxResource.Key;
		}
		catch (MxException mxe)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}

		// Callers should check this flag before relying on resource or errMsg.
		return(success);
	}
}
