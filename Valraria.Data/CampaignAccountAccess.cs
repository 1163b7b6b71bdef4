/*
 * Adds CampaignAccountAccess, an MxAccess built from a login string, and a factory method for it
 * on AddressBookMaster.
 */
using System;

namespace Valraria.Data
{
	public partial class CampaignAccountAccess : MxAccess
	{
		public CampaignAccountAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public CampaignAccountAccess CreateCampaignAccountAccess(string loginString) { return new CampaignAccountAccess(loginString); }
	}
}
