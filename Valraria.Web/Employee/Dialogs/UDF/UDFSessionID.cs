/*
 * Maps an entry key to the session slot name that holds its user-defined field definitions, chosen
 * by the object type number read from the key.
 */
namespace Valraria.Employee.Dialogs.UDF
{
	public class UDFSessionID
	{
		public UDFSessionID()
		{
		}

		public static string DefineUDFSessionID(string CurrentEntryKey)
		{
			if (CurrentEntryKey == "" || CurrentEntryKey == null)
				return "";

			switch (ObjectType.GetObjectType(CurrentEntryKey))
			{
				case 1:
				case 10:
				case 11:
				case 12:
					return "AbUDFs";
				case 2:
					return "CaseUDFs";
				case 3:
					return "OppUDFs";
				case 4:
					return "CampaingUDFs";
				case 13:
					return "KbUDFs";
				case 8:
					return "AppointmentUDFs";
				default:
					return "";
			}
		}

		public static string DefineSystemUDFSessionID(string CurrentEntryKey)
		{
			// An empty or unmapped key still yields _sys here, not an empty string.
			return DefineUDFSessionID(CurrentEntryKey) + "_sys";
		}
	}
}
