/*
 * Static helpers for dashboard pages that turn stored user and group keys or IDs into display
 * strings. Most answers are cached in the ASP.NET session under a prefix plus the key or ID, so
 * later lookups in the same session skip the data layer. GetUserDisplayNameByKey chains
 * GetUserIDByKey and GetUserDisplayNameByID, group keys go through GetGroupDisplayNameByKey, and
 * records that are no longer found give a deleted-style name. The remaining helpers bind option
 * lists to list controls, attach client-side input filters to text boxes, read a phone-timer
 * cookie and sort UDF items.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Resources;

using Valraria.Data;


namespace Valraria.Dashboard
{
    public partial class MaxData
    {
        /// <summary>
        /// These are distinct powers of two, so they can be combined and tested as bit flags: bfNew
        /// | bfModified is 3, and 3 &amp; bfDeleted is 0.
        /// </summary>
        public const int bfNew = 1;
        public const int bfModified = 2;
        public const int bfDeleted = 4;


        /// <summary>
        /// The page argument is not read, so the result always matches the parameterless overload.
        /// </summary>
        public static String GetPortalCultureString(Page p)
        {
            return GetPortalCultureString();
        }

		public static String GetPortalCultureString()
        {
            // Gives the current thread culture's name, such as "en-US". MyUdf passes it to
            // ToFriendlyString when formatting field values.
            return CultureInfo.CurrentCulture.ToString();
        }




        public static String GetGroupDisplayNameByKey(Page p, GroupAccess groupAccess , String GroupKey)
        {
			// This shares its prefix with GetGroupDisplayNameByID, so cached names for group keys
			// and group IDs live in one session namespace.
			string sessionName =  "__SessionDisplayGroupName$" + GroupKey;
            if (p.Session[sessionName] != null)
            {
                return (String) p.Session[sessionName];
            }

            // Only a hit is cached. When no group matches, the deleted-name fallback below is
            // built again, and the database queried again, on every call.
            GroupList groups = groupAccess.ReadList(Search.KEY(GroupKey));
            if (groups.Count > 0)
            {
				string name = groups[0].Name.Value;
				p.Session.Add(sessionName, name );
                return name;
            }
			else
			{
				//item has been deleted from database....
				return  User.ComposeDeletedUserDisplayName(GroupKey);
			}

        }

        public static String GetGroupDisplayNameByID(Page p, GroupAccess groupAccess,  String GroupID)
        {
            string sessionName =  "__SessionDisplayGroupName$" +  GroupID ;
            if (p.Session[sessionName] != null)
            {
                return (String) p.Session[sessionName];
            }
			else
            {
                String name = "";
                GroupList groups = groupAccess.ReadList();
				foreach (Group g in groups)
					if (g.InternalGroupId.Value== GroupID) 
					{
						name = g.Name.Value;
                    p.Session.Add(sessionName, name );

                        return name;
                      }
				// Reached only when no group matched. The ID is uppercased and stripped of dots
				// and of every "00" pair: "ab.001" becomes "AB001", then "AB1", giving "[AB1]
				// (Deleted)". This result is not cached.
				if (string.IsNullOrEmpty(name))
					return string.Format("[{0}] (Deleted)", GroupID.ToUpper().Replace(".","").Replace("00",""));
				else
					return "";

            }

        }


        public static string GetUserDisplayNameByKey(Page p, UserAccess uAccess, string UserKey)
        {
            // The ID step returns "@CUSER", a user ID, a group ID, a group or deleted display
            // name, or an empty string, and that result decides the branch below.
            string userid = GetUserIDByKey(p, uAccess, UserKey);
			if( userid.EndsWith("(Deleted)") )
				return  userid;

			MxKey key = new MxKey(UserKey);
            if (key.IsForObject("Group"))
            {
                // Group entries are shown in brackets, so "SALES" becomes "[SALES]".
                if (!userid.Contains("[")) { userid = string.Format("[{0}]", userid); }
            }
            else
            {
                userid = GetUserDisplayNameByID(p, uAccess, userid);
            }
			return userid;
        }



        public static String GetUserDisplayNameByID(Page p, UserAccess uAccess, String UserID)
        {
            #region Special Case
            // Matches, case-insensitively, the "@CUSER" marker that GetUserIDByKey returns for the
            // generic current-user key.
            if (UserID.ToUpper() == "@CUSER")
            {
                return "Current User";
            }
            #endregion

            string sessionName = "__SessionDisplayName_" +  UserID ;
            if (p.Session[sessionName] != null)
            {
                return (string)p.Session[sessionName];
            }

            UserList users = null;
            try
            {
                // A failing read is treated as a deleted user and that name is cached, so the read
                // is not retried in this session.
                users = uAccess.ReadListLight(Search.EQ("UserId", UserID));
            }
            catch
            {
                string displayName = "" + UserID + " (Deleted)";
                p.Session.Add(sessionName, displayName);
                return displayName;
            }

			try
			{
				if (users != null)
				{
					if (users.Count > 0) //check in Admin database.
					{
						string displayName = users[0].DisplayName;
						p.Session.Add(sessionName, displayName);
						return displayName;
					}
					else //User not found. Check if there is user key exist for that userID.
					{
						// GetUserKeyByID repeats the same search, so it yields a key mainly when
						// one was cached in the session earlier.
						string userKey = GetUserKeyByID( p,  uAccess, UserID);
						string displayName;
						if (userKey != "")
						{
							displayName = User.ComposeDeletedUserDisplayName(userKey);
						}
						else
						{
							// An empty ID stays empty. Otherwise " (Deleted)" is appended once:
							// "jdoe" becomes "jdoe (Deleted)", and "jdoe (Deleted)" is kept
							// unchanged.
							if (UserID.Length == 0)
							{
								displayName = "";
							}
							else if (UserID.EndsWith("(Deleted)") == false)
							{
								displayName = UserID + " (Deleted)";
							}
							else
							{
								displayName = UserID;
							}
						}
						p.Session.Add(sessionName, displayName );
						return displayName;
					}
				}
			}
        	catch
			{
				// Any failure while building the name caches an empty string, so later calls in
				// this session return "" without retrying.
				p.Session.Add(sessionName, "" );
			}
            return "";
        }

        public static String GetUserKeyByID(Page p, UserAccess uAccess, string UserID)
        {
           string sessionName =  "__SessionUserKey_"+ UserID ;
            if (p.Session[sessionName] != null)
            {
                return (String)p.Session[sessionName];
            }

            // Unlike the other lookups this one has no try block, so data-layer exceptions reach
            // the caller. A miss returns "" and is not cached.
            UserList users = uAccess.ReadListLight(Search.EQ("UserId", UserID));
            if (users.Count > 0)
            {
                string userKey = users[0].Key;
                p.Session.Add(sessionName, userKey );
                return userKey;
            }
            else
            {
                return "";
            }
        }
  
        public static String GetUserIDByKey(Page p, UserAccess uAccess, String UserKey)
        {
            // The generic current-user key maps to the "@CUSER" marker before any cache lookup or
            // parsing. GetUserDisplayNameByID later shows that marker as "Current User".
            if (ActionPlan.IsGenericCurrentUser(UserKey))
            {
                return "@CUSER";
            }

			
            string sessionName = "__SessionUserID_" + UserKey ;
            if (p.Session[sessionName] != null)
            {
                return (string) p.Session[sessionName];
            }

            try
            {
	            // Parsing and every lookup below sit inside the try, so a malformed key or a
	            // failing read ends in an uncached empty string.
	            MxKey key = new MxKey(UserKey);
                if (key.IsForObject("User"))
                {
                    UserList users = uAccess.ReadListLight(Search.KEY(UserKey));
                    if (users.Count > 0)
                    {
                        String userID = users[0].UserId.Value;
                        p.Session.Add(sessionName, userID);
                        return userID;
                    }
                    else
                    {
						string displayName = User.ComposeDeletedUserDisplayName(UserKey);
						p.Session.Add(sessionName,displayName);
						return displayName;
                    }
                }
                else if (key.IsForObject("Group"))
                {
					// Group access is built from the session's "maxAb" and "loginString" entries.
					// If either is missing, the resulting exception is swallowed and "" is
					// returned.
					AddressBookMaster mast = (AddressBookMaster)p.Session["maxAb"];
					string loginString = p.Session["loginString"] as string;
					GroupAccess groupAccess = mast.CreateGroupAccess(loginString);
                    GroupList groups = groupAccess.ReadList(Search.KEY(UserKey));
                    if (groups.Count > 0)
                    {
                        String groupID = groups[0].InternalGroupId.Value;
                        p.Session.Add(sessionName, groupID);
                        return groupID;
                    }
                    else
                    {
                        // The same key search found nothing, so this usually yields the
                        // deleted-name fallback, which is then cached under this method's key in
                        // place of an ID.
                        String groupDisplayName = GetGroupDisplayNameByKey(p, groupAccess, UserKey);
                        p.Session.Add(sessionName, groupDisplayName);
                        return groupDisplayName;
                    }
                }
            }
            catch
            {

            }
            return "";
        }

        #region Get User
        /// <summary>
        /// Retrieve a User by UserID
        /// </summary>
        /// <param name="uAccess">User dataAccess</param>
        /// <param name="UserID">UserID of the user</param>
        /// <returns></returns>
        public static User GetUserByID(UserAccess uAccess, string UserID)
        {
            UserList users = uAccess.ReadListLight(Search.EQ("UserId", UserID));
            if (users.Count > 0)
            {
                return users[0];
            }
            return null;
        }

        /// <summary>
        /// Get user By key
        /// </summary>
        /// <param name="uAccess">User Dataaccess</param>
        /// <param name="UserKey"></param>
        /// <returns></returns>
        public static User GetUserByKey(UserAccess uAccess, string UserKey)
        {

            UserList users = uAccess.ReadListLight(Search.KEY(UserKey));
            if (users.Count > 0)
            {
                return users[0];
            }
            return null;
        }
        #endregion

		#region BindOptionList
		public static void BindOptionList(ListControl listControl, OptionList optList)
		{
			// A null or empty list leaves the control untouched, so it keeps whatever items it
			// already had.
			if (optList != null && optList.Count > 0)
			{
				listControl.DataSource = optList;
				listControl.DataValueField = "FieldValue";
				listControl.DataTextField = "DisplayValue";
				listControl.DataBind();
			}
		}
		#endregion

        public static void RestrictInputForDouble(TextBox textBox)
        {
            string nds = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Passes the culture's decimal separator, such as "," under de-DE, to a script
            // function restrictInputForDouble that the page must define.
            textBox.Attributes.Add("onkeypress", string.Format("return restrictInputForDouble(this, '{0}')", nds));
        }

        public static void RestrictInputForInteger(TextBox textBox, bool AllowNegatives)
        {
            // The third script argument is the negation of AllowNegatives: true sends 'false' and
            // false sends 'true'. Unlike the double variant, this hooks onkeydown and passes the
            // event.
            textBox.Attributes.Add("onkeydown", string.Format("return restrictInputForInteger(event, this, '{0}')", AllowNegatives ? "false" : "true")); 
        }

		/// <summary>
		/// Get the State of phonetimer 
		/// </summary>
		/// <param name="request">
		///  Page.request
		/// </param>
		/// <returns></returns>
		public static string GetPhoneTimerStatus(HttpRequest request)
		{
			if (request.Cookies["__PHONETIMERSTATUS"] != null)
			{
				return request.Cookies["__PHONETIMERSTATUS"].Value;
			}
			return "CLOSED";
		}


		#region SortUdfTableItems
		/// <summary>
		/// Sort  UDFDefinition table items
		/// </summary>
		/// <param name="udfDef"></param>
		/// <returns></returns>
		public static OptionList SortUdfTableItems(UdfDefinition udfDef)
		{
			if (udfDef == null)
			{
				return null;
			}
			OptionList list = new OptionList();


			// Copies the items into a new list, so sorting does not reorder udfDef.Items itself.
			System.Collections.ArrayList tmpList = new System.Collections.ArrayList(udfDef.Items);
			tmpList.Sort(new Comparers.UDFItemComparerBySortIndex());
			for (int i = 0; i < tmpList.Count; i++)
			{
				// Every item must be an Option, or this cast throws InvalidCastException. A
				// definition with no items gives an empty, non-null list.
				list.Add((Option)tmpList[i]);
			}
			return list;
		}
		#endregion


    }


}
