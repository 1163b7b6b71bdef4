/*
 * Maps an entry key to the name of the session slot holding its UDFs, choosing by the object type
 * that ObjectType.GetObjectType reports for the key; the system variant appends "_sys" to that
 * name.
 */
using System;

namespace Valraria.Dashboard.Dialogs.UDF
{
	/// <summary>
	/// UDFSessionID contains methods provided to define current UDFs ID according to its Key
	/// </summary>
	public class UDFSessionID
	{
		public static string DefineUDFSessionID(string CurrentEntryKey)
		{
			if ((CurrentEntryKey == "") || (CurrentEntryKey == null))
				return "";

			int Type = ObjectType.GetObjectType(CurrentEntryKey);
			string SessionID;

			switch (Type)
			{
				// These four entry types all share the "AbUDFs" slot.
				case ObjectType.ENTRYTYPE_AB:
				case ObjectType.ENTRYTYPE_CON:
				case ObjectType.ENTRYTYPE_ORG:
				case ObjectType.ENTRYTYPE_SMGROUP:
					SessionID = "AbUDFs";
				break;
		
    			case ObjectType.ENTRYTYPE_CASE:
					SessionID = "CaseUDFs";
                break;

				case ObjectType.ENTRYTYPE_OPPORTUNITY:
					SessionID = "OppUDFs";
                break;

				case ObjectType.ENTRYTYPE_CAMPAIGN :
					SessionID = "CampaingUDFs";
                break;

                case ObjectType.ENTRYTYPE_KB:
					SessionID = "KbUDFs";
                break;

				case ObjectType.ENTRYTYPE_APPOINTMENT :
					SessionID = "AppointmentUDFs";
				break;

				// Unknown types yield "", so DefineSystemUDFSessionID then returns just "_sys".
				default:
					SessionID = "";
				break;
			}

			return SessionID;
		}

		public static string DefineSystemUDFSessionID(string CurrentEntryKey)
		{
			// A null or empty key also gives "_sys" here.
			return DefineUDFSessionID(CurrentEntryKey)+"_sys";
		}
	}
}
