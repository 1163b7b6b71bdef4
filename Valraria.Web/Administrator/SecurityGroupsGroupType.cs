/*
 * Groups users by security group. The constructor reads the group list, sorts it by name, and
 * stores each group's name and member list under the group's key. GetUserGroupCount counts the
 * groups that hold a user, and GetUserGroupByIndex names the n-th such group. Both walk the
 * Hashtable's keys in the table's own enumeration order.
 */
using System;
using System.Collections;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace Valraria.Administrator
{
  public class SecurityGroupsGroupType : MultiUserGroupType
  {
    #region Fields

    GroupAccess groupAccess;

    UserAccess userAccess;

    Hashtable groups;
    #endregion

    public SecurityGroupsGroupType(GroupAccess grpAccess, UserAccess uAccess)
      : base(MultiUserGroupEnum.SecurityGroup, "Groups")
    {
      groupAccess = grpAccess;
      userAccess = uAccess;
      groups = new Hashtable();

      GroupList grpList = grpAccess.ReadList();

      ArrayList grpArrayList = new ArrayList();
      foreach(Group grp in grpList)
      {
        grpArrayList.Add(grp);
      }

      grpArrayList.Sort(new Comparers.GroupByNameComparer());

      SecGroupUsers groupUsers;

      foreach (Group grp in grpArrayList)
      {
        groupUsers = new SecGroupUsers();
        groupUsers.GroupName = grp.Name.Value;
        groupUsers.Members = groupAccess.GetGroupMemberList(((MxObject) grp).Key);

        // Only the first group with a given key is kept.
        if (!groups.ContainsKey(((MxObject) grp).Key))
        {
          groups.Add(((MxObject) grp).Key, groupUsers);
        }
      }


    }

    #region Overridden Methods

    protected override String GetUserGroupByIndex(OptionListUser user, int index)
    {
      int iCount=0;

      foreach (String sKey in groups.Keys)
      {
        SecGroupUsers groupUsers = (SecGroupUsers)groups[sKey];

        // Only matching groups advance iCount: for a user in A and C but not B, index 0 gives A,
        // index 1 gives C, and index 2 gives an empty string.
        if (groupUsers.IsMemberOfMe(user))
        {
          if (index == iCount)
          {
            return groupUsers.GroupName;
          }

          ++iCount;

        }
      }

      return "";

    }

    protected override Int32 GetUserGroupCount(OptionListUser user)
    {
      Int32 iCount = 0;

      foreach (String sKey in groups.Keys)
      {
        SecGroupUsers groupUsers = (SecGroupUsers)groups[sKey];
                if (groupUsers.IsMemberOfMe(user))
        {
          ++iCount;
        }
      }

      return iCount;
    }

    #endregion

  }
}
