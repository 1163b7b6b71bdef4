using System;

namespace Valraria.Data
{
	public class CampaignAccess : MxAccess
	{
		public CampaignAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CampaignAccess CreateCampaignAccess(string loginString) { return new CampaignAccess(loginString); }
	}
}
