/*
 * Works with pipe-separated member key lists used for entity rights: it tests whether a user is
 * covered by a list, renders a list as display names, and compares two lists as sets. Every split
 * drops the empty entries left by leading, trailing or doubled pipes. Name lookup pulls the login
 * string and address book master from the session, trying the primary key first and a fallback key
 * second.
 */
using System;
using System.Text;
using System.Web;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Portal.Shared
{

	public class EntityRightsHelper
	{
		public EntityRightsHelper()
		{
		}

		public static bool IsUserBelongsTo(string userKey, string memberKeyListStr, GroupAccess ga)
		{
			// Keys are compared whole, one list entry at a time.
			string[] listedKeys = memberKeyListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			// A public entry, the key built from id *, grants access to everyone before any group
			// lookup is made.
			if (Array.IndexOf(listedKeys, User.GetUserKeyFromId("*")) >= 0 || Array.IndexOf(listedKeys, userKey) >= 0)
				return true;

			foreach (string memberKey in listedKeys)
			{
				string memberId = User.GetUserIdFromKey(memberKey);
				// Only members whose id starts with a dot are checked for group membership; direct
				// matches were already handled above.
				if (memberId.StartsWith(".") && ga.IsMemberOf(memberKey, userKey))
					return true;
			}
			return false;
		}

		private static string GetLoginString()
		{
			string loginString = "";
			if (HttpContext.Current.Session["loginString"] != null)
				loginString = HttpContext.Current.Session["loginString"].ToString();

			// The fallback is also used when loginString is present but empty.
			if (loginString.Length == 0 && HttpContext.Current.Session["__ls"] != null)
				loginString = HttpContext.Current.Session["__ls"].ToString();

			return loginString;
		}

		private static AddressBookMaster GetAddressBookMaster()
		{
			AddressBookMaster abMaster = null;
			if (HttpContext.Current.Session["maxAb"] != null)
				abMaster = (AddressBookMaster)HttpContext.Current.Session["maxAb"];

			if (abMaster == null && HttpContext.Current.Session["__abm"] != null)
				abMaster = (AddressBookMaster)HttpContext.Current.Session["__abm"];

			return abMaster;
		}

		public static string GetMemberNameListStr(string memberKeyListStr)
		{
			StringBuilder memberNames = new StringBuilder();
			string[] memberKeys = memberKeyListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

			// Without advanced security, a list of two or more members shows one localized word
			// instead of names, and no session objects are read.
			if (memberKeys.Length > 1 && !Editions.IsAdvancedSecurityAvailable())
			{
				StrResourceMgr strResMgr = (StrResourceMgr)HttpContext.Current.Session["StringResourceManager"];
				return strResMgr.GetString(-1, "GEN_Multiple");
			}

			AddressBookMaster abMaster = GetAddressBookMaster();
			string loginString = GetLoginString();
			ResourceAccess resourceAccess = abMaster.CreateResourceAccess(loginString);

			foreach (string memberKey in memberKeys)
			{
				// Names are joined with a comma and a space: keys a|b give NameA, NameB.
				if (string.IsNullOrEmpty(memberNames.ToString()))
					memberNames.Append(GetMemberName(memberKey, resourceAccess));
				else
					memberNames.Append(string.Format(", {0}", GetMemberName(memberKey, resourceAccess)));
			}
			return memberNames.ToString();
		}

		public static string GetMemberName(string memberKey, ResourceAccess ra)
		{
			if (memberKey == "*" || User.GetUserIdFromKey(memberKey) == "*")
				return "Public";

			return ra.GetUserDisplayNameById(User.GetUserIdFromKey(memberKey));
		}

		public static string TrimeLastEndStr(string value, string endStr)
		{
			// Removes one trailing occurrence only: value a,b,, with end string , gives a,b,.
			if (value.EndsWith(endStr))
				return value.Substring(0, value.Length - endStr.Length);

			return value;
		}

		/// <summary>
		/// Order and duplicates are ignored: a|b equals b|a|a, and two empty lists are equal.
		/// </summary>
		public static bool EqualMembers(string memberIdListStr_1, string memberIdListStr_2)
		{
			string[] firstIds = memberIdListStr_1.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			string[] secondIds = memberIdListStr_2.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

			bool equal = true;
			foreach (string id in firstIds)
			{
				if (Array.IndexOf(secondIds, id) < 0)
				{
					equal = false;
					break;
				}
			}

			if (equal)
			{
				foreach (string id in secondIds)
				{
					if (Array.IndexOf(firstIds, id) < 0)
					{
						equal = false;
						break;
					}
				}
			}
			return equal;
		}
	}
}
