namespace Valraria.External.Dialogs.UDF
{
	/// <summary>
	/// Summary description for UDFSessionId.
	/// 
	/// This class handles location of session tables that contain UDF tables that contain UDF
	/// cached values for a given table
	/// </summary>
	public class UDFSessionID
	{
		public UDFSessionID()
		{
		}

		public static string DefineUDFSessionID(string CurrentEntryKey)
		{
		
			// Null or empty keys mean no session UDF cache; the empty string is the "no table"
			// result throughout.
			if (CurrentEntryKey == "" || CurrentEntryKey == null)
				return "";

			// The module is derived from the key itself, so the key must be in a form
			// ObjectType.GetObjectType recognises.
			switch(ObjectType.GetObjectType(CurrentEntryKey))
			{
				// Contacts, companies, home and non-person records share one address-book UDF
				// table.
				case ValrariaModuleCode.Contact:
				case ValrariaModuleCode.Company:
				case ValrariaModuleCode.Home:
				case ValrariaModuleCode.NonPerson:
					return "AbUDFs";
				case ValrariaModuleCode.Cases:
					return "CaseUDFs";
				case ValrariaModuleCode.Opportunity:
					return "OppUDFs";
				case ValrariaModuleCode.Campaign:
					// Callers match this session table name exactly, so its spelling must stay as
					// it is.
					return "CampaingUDFs";
				case ValrariaModuleCode.KnowledgeBase:
					return "KbUDFs";
				// events and activities datastores are SQL databases, therefore no need to cache info
				// dialogs and actionlists do not need to store UDF info in session tables
				default:
					return "";
			}
		}
	}
}
