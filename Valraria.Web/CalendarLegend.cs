/*
 * Collects which calendar users, locations and resources belong in a calendar legend, and turns
 * single members into JSON legend entries. BuildLegend must run first. It fills the owner lists,
 * the key maps and the member cache from the CalendarSession, calling BuildUsers and then
 * BuildLocationsResources. The BuildLegendElement overloads then read that cache and the session
 * to choose each entry's inlegend, checked and color attributes. The permission hashes are filled
 * once per instance, while the owner lists and the legend hash are rebuilt on every call.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using Valraria;
using Valraria.Data;
using Valraria.Employee;

using Valraria.Web;

public class CalendarLegend
{
	/// <summary>
	/// Ids in display order. The field stays null until BuildLegend runs, and each call replaces
	/// the list.
	/// </summary>
	private ArrayList m_owners;
	private CalendarSession calendarSession;
	private string currentUserID;
	private ValrariaDataAccess mda;

	public ArrayList Owners
	{
		get
		{
			return m_owners;
		}
	}
	
	private ArrayList m_readableOwners;
	public ArrayList ReadableOwners
	{
		get
		{
			return m_readableOwners;
		}
	}

    /// <summary>
    /// Maps a member Id to its Key for every read-list, location or resource member that qualified
    /// in the last build.
    /// </summary>
    private Hashtable m_ownerKeys;
	public Hashtable OwnerKeys
	{
		get
		{
			return m_ownerKeys;
		}
	}

	private Hashtable m_modListHash;
	public Hashtable ModListHash
	{
		get
		{
			return m_modListHash;
		}
	}

	private Hashtable m_readListHash;
	public Hashtable ReadListHash
	{
		get
		{
			return m_readListHash;
		}
	}

	/// <summary>
	/// Holds the Keys of the members placed in the legend, each mapped to itself. Entries are added
	/// with Add, so a Key seen twice in one build throws.
	/// </summary>
	private Hashtable m_legendHash;

	public Hashtable LegendHash
	{
		get
		{
			return m_legendHash;
		}
	}

	/// <summary>
	/// Maps Id to AppMember for every member read during any build. It is never cleared, so
	/// BuildLegendElement can swap in the session's copy of a member.
	/// </summary>
	private Hashtable m_elementsCache;

	public CalendarLegend(ValrariaDataAccess da, CalendarSession calSession)
	{
		mda = da;
		calendarSession = calSession;
		// Captured once here and used by BuildUsers as the logged-in user.
		currentUserID = mda.CurrentUser.UserId.Value;
		m_ownerKeys = new Hashtable();
		m_modListHash = new Hashtable();
		m_readListHash = new Hashtable();
		m_legendHash = new Hashtable();
		m_elementsCache = new Hashtable();
	}

	public void BuildLegend()
	{
		m_owners = new System.Collections.ArrayList();                                           
		m_ownerKeys = new Hashtable();
		m_readableOwners = new ArrayList();

		// These maps are filled only while empty, so they load once per instance and later builds
		// reuse them without rereading the session.
		if (m_modListHash.Count == 0)
		{
			UserList modUsers = calendarSession.CalendarAppMemberModifyList;
			foreach (User user in modUsers)
			{
				m_modListHash.Add(user.UserId.Value, "true");
			}
		}

		if (m_readListHash.Count == 0)
		{
			AppMemberList readMembers = calendarSession.CalendarAppMemberReadList;
			foreach (AppMember member in readMembers)
			{
				m_readListHash.Add(member.Id, "true");
			}
		}

		// Cleared before the builders run so their Add calls start from an empty set.
		m_legendHash.Clear();
		
		BuildUsers();
		BuildLocationsResources();
	}

	private void BuildUsers()
	{
		string currentUserId = calendarSession.CurrentCalendarUserID;
		// A null CurrentCalendarUserID gives showCurrentUser true, and in that branch the null id
		// itself is added as the first owner.
		bool showCurrentUser = (calendarSession.CurrentCalendarUserID == null);

		string loggedInUserId = currentUserID;

		if (!showCurrentUser)
		{
			m_owners.Add(currentUserId);
			// When someone else's calendar is being viewed, the logged-in user follows it as the
			// second owner.
			if (currentUserId.CompareTo(loggedInUserId) != 0)
			{
				m_owners.Add(loggedInUserId);
			}
		}
		else
		{
			m_owners.Add(currentUserId);
		}

		m_readableOwners.Add(currentUserId);	

		// This local set is keyed by Option.FieldValue and shadows m_modListHash. It decides which
		// read-list members join the owner lists.
		Hashtable modListHash = new Hashtable();

		OptionList allowedUsersForEditing = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(mda.Session, false, mda.OptionAccess);
		foreach (Option foo in  allowedUsersForEditing)
		{
			modListHash[foo.FieldValue] = true;
		}		

		AppMemberList readMembers = calendarSession.CalendarAppMemberReadList;
		foreach (AppMember member in readMembers)
		{
			m_elementsCache[member.Id] = member;

			//build the ghost resources/users
			bool colorRefOk = member.ColorRef.CompareTo("") != 0 && member.LegendCheck == 1;
			bool colorRefIsEmpty = member.ColorRef.CompareTo("") == 0;
			// && binds tighter than ||. A member qualifies if it has a color and LegendCheck is 1,
			// or if it is the viewed calendar's user with no color. Every qualifying member gets
			// an OwnerKeys entry, even when it is not added below.
			if(colorRefOk || member.Id == currentUserId && colorRefIsEmpty)
			{
				m_ownerKeys[member.Id] = member.Key;
                
				if (modListHash.ContainsKey(member.Key)) 
				{
					// Both values of showCurrentUser lead to the same additions. The member is
					// added unless it is the viewed calendar's user, which was already placed
					// first.
					if (showCurrentUser)
					{
						if (member.Id != currentUserId)
						{
							m_owners.Add(member.Id);
							m_readableOwners.Add(member.Id);
							m_legendHash.Add(member.Key, member.Key);
						}
					}
				
					else
					{
						if (member.Id != currentUserId)
						{
							m_owners.Add(member.Id);
							m_readableOwners.Add(member.Id);
							m_legendHash.Add(member.Key, member.Key);
						}
					}
                }
            }
		}
	}

	private void BuildLocationsResources()
	{
		AppMemberList[] appMemberLists = new AppMemberList[] { 
				calendarSession.Locations, 
				calendarSession.Resources
			};

		foreach (AppMemberList appMemberList in appMemberLists)
		{
			// Locations come before resources in Owners. Every member is cached, but only colored
			// members with LegendCheck 1 are listed.
			foreach (AppMember member in appMemberList)
			{
                m_elementsCache[member.Id] = member;
				if (member.ColorRef.CompareTo("") != 0 && member.LegendCheck == 1)
				{
					m_ownerKeys[member.Id] = member.Key;
					m_owners.Add(member.Id);
					m_readableOwners.Add(member.Id);
					m_legendHash.Add(member.Key, member.Key);
				}
			}
		}
	}

	public jsonObject BuildLegendElement(string appMemberAsString)
	{
		jsonObject legendElement = new jsonObject();

		legendElement.AddAttribute(new jsonAttribute("id",		"L@FREEFORM"));
		// Each backslash is doubled, so a\b becomes a\\b.
		legendElement.AddAttribute(new jsonAttribute("text",	appMemberAsString.Replace(@"\", @"\\")));

		return legendElement;
	}

	public jsonObject BuildLegendElement (AppMember appMember)
	{
		jsonObject legendElement = new jsonObject();

        // A member seen in a build is replaced by its cached copy, so its fields come from the
        // session lists.
        if (m_elementsCache.ContainsKey(appMember.Id))
        {
            appMember = (AppMember)m_elementsCache[appMember.Id];
        }

		legendElement.AddAttribute(new jsonAttribute("id",		appMember.Id));
		legendElement.AddAttribute(new jsonAttribute("key",		appMember.Key));
		legendElement.AddAttribute(new jsonAttribute("text",	appMember.DisplayName.Replace(@"\",@"\\")));

		string color;

		// This branch takes uncolored members other than the logged-in user and the viewed
		// calendar's user. They are marked inlegend false, and their empty ColorRef pads to
		// 000000, giving #000000.
		if (appMember.ColorRef.ToString().CompareTo("") == 0 &&
			((mda.CurrentUser.UserId.Value != appMember.Id)) && 
			(calendarSession.CurrentCalendarUserID != appMember.Id ))
		{
			legendElement.AddAttribute(new jsonAttribute("inlegend",	"false"));
			legendElement.AddAttribute(new jsonAttribute("checked",	(appMember.LegendCheck == 1? "true" : "false"))); 
			color = appMember.ColorRef;				
			color = color.PadLeft(6, '0');
			// Swaps the first and last digit pairs of the padded value. For example, ColorRef FF
			// pads to 0000FF and becomes FF0000.
			color = color.Substring(4,2) + color.Substring(2,2) + color.Substring(0,2);
			legendElement.AddAttribute(new jsonAttribute("color", "#" + color));
		} 
		else
		{
			if (calendarSession.CurrentCalendarUserID == appMember.Id ||
				(mda.CurrentUser.UserId.Value == appMember.Id)) 
			{
				if (appMember.ColorRef.CompareTo("") == 0)
				{
					legendElement.AddAttribute(new jsonAttribute("inlegend",	"true"));
					legendElement.AddAttribute(new jsonAttribute("checked",		"true"));
					// Default for an uncolored own calendar. After the swap FF0000 becomes 0000FF,
					// so the entry gets #0000FF and is forced to checked.
					color = "FF0000";
					color = color.Substring(4,2) + color.Substring(2,2) + color.Substring(0,2);
				}
				else 
				{
					legendElement.AddAttribute(new jsonAttribute("inlegend",	"true"));
					legendElement.AddAttribute(new jsonAttribute("checked",		(appMember.LegendCheck == 1? "true" : "false"))); 
					color = appMember.ColorRef;				
					color = color.PadLeft(6, '0');
					color = color.Substring(4,2) + color.Substring(2,2) + color.Substring(0,2);
				}
			} 
			else
			{
				// All other members keep their LegendCheck state and their swapped ColorRef.
				legendElement.AddAttribute(new jsonAttribute("inlegend",	"true"));
				legendElement.AddAttribute(new jsonAttribute("checked",		(appMember.LegendCheck == 1? "true" : "false"))); 
				color = appMember.ColorRef;				
				color = color.PadLeft(6, '0');
				color = color.Substring(4,2) + color.Substring(2,2) + color.Substring(0,2);
			}
			legendElement.AddAttribute(new jsonAttribute("color", "#" + color));
		}
		return legendElement; 
	}
}
