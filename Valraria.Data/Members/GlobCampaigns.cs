using System;

namespace Valraria.Data
{
	[Serializable]
	public class AutoCampaignTemplateList : MxList<AutoCampaignTemplate> { }

	public partial class CampaignAccess
	{
		/// <summary>The automated campaign templates of the address book, in the order they were added.</summary>
		public AutoCampaignTemplateList ReadAutomatedCampaignTemplateList()
		{
			return ReadObjects<AutoCampaignTemplate, AutoCampaignTemplateList>(null);
		}
	}
}
