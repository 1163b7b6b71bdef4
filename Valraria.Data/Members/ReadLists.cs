using System;

namespace Valraria.Data
{
	// The searches of each kind of object: ReadList(search) gives the objects that match a search
	// string; ReadList(search, max) at most max of them (all when max is 0).

	public partial class CSCaseAccess
	{
		public CSCaseList ReadList(string search) { return WithDates(ReadObjects<CSCase, CSCaseList>(search)); }
	}

	public partial class OpportunityAccess
	{
		public OpportunityList ReadList(string search) { return Opportunity.WithStatusNames(ReadObjects<Opportunity, OpportunityList>(search)); }
	}

	public partial class CampaignAccess
	{
		public CampaignList ReadList(string search) { return ReadCampaigns(search, 0); }
	}

	public partial class ArticleAccess
	{
		public ArticleList ReadList(string search) { return ReadObjects<Article, ArticleList>(search); }
	}

	public partial class GroupAccess
	{
		public GroupList ReadList(string search) { return ReadObjects<Group, GroupList>(search); }
	}

	public partial class TerritoryAccess
	{
		public TerritoryList ReadList(string search) { return ReadObjects<Territory, TerritoryList>(search); }
	}

	public partial class SearchCatalogAccess
	{
		public SearchCatalogList ReadList(string search)
		{
			// a new object's key (the pages' new Opportunity().Key, ...) asks for the saved searches of its kind: they keep no kind of their own, so all of them
			MxSearchString.Node n = MxSearchString.Parse(search);
			if (n != null && n.Op == "KEY" && !new MxKey(n.Args.Count > 0 ? n.Args[0] : "").IsForObject("SearchCatalog")) search = null;
			SearchCatalogList list = ReadObjects<SearchCatalog, SearchCatalogList>(search);
			foreach (SearchCatalog c in list) c.DisplayName = c.Name.Value;
			return list;
		}
	}

	public partial class ColumnSetupAccess
	{
		public ColumnSetupList ReadList(string search) { return ReadObjects<ColumnSetup, ColumnSetupList>(search); }
		public ColumnSetupList ReadList(string search, int max) { return ReadObjects<ColumnSetup, ColumnSetupList>(search, max); }
	}

	public partial class UserAccess
	{
		public UserList ReadList(string search, int max) { return ReadObjects<User, UserList>(search, max); }
	}

	public partial class ConfigSettingAccess
	{
		public ConfigSettingList ReadList(string search, int max) { return ReadObjects<ConfigSetting, ConfigSettingList>(search, max); }
	}
}
