/*
 * Declares serializable lists of Campaign and AutoCampaignSubscriber, plus CampaignAccess over
 * MxAccess and AddressBookMaster's factory that builds it from a login string.
 */
using System;

namespace Valraria.Data
{
	[Serializable]
	public class CampaignList : MxList<Campaign> { }

	[Serializable]
	public class AutoCampaignSubscriberList : MxList<AutoCampaignSubscriber> { }

	public partial class CampaignAccess : MxAccess
	{
		public CampaignAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CampaignAccess CreateCampaignAccess(string loginString) { return new CampaignAccess(loginString); }
	}
}
