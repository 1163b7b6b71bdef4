namespace Valraria.Data
{
	// Members the address-book dialog calls.
	public partial class EmailAccess
	{
		/// <summary>The entry's first e-mail address (its company's for a contact without one when inherit is set); "" when none or when the entry is not stored yet.</summary>
		public string GetBestEmailAddress(string parentKey, bool checkAll, bool inherit)
		{
			if (AbEntryAccess.Find(Store, parentKey) == null) return "";
			return new UdfAccess(LoginString).GetBestEmailAddress(parentKey, checkAll, inherit);
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>Links the partner to the entry; with no partner picked (an empty key) there is nothing to link.</summary>
		public void AddPartnerLink(AbEntry parent, string partnerKey, bool replace, string description)
		{
			if (string.IsNullOrEmpty(partnerKey)) return;
			AddPartnerLink(parent.Key, partnerKey, replace, description);
		}
	}
}
