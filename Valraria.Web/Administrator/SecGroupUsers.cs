/*
 * Pairs a security group's name with its member list; IsMemberOfMe compares a user's sUserKey with
 * each member's User and stops at the first match.
 */
using System;

using Valraria.Data;


namespace Valraria.Administrator
{
  public class SecGroupUsers
  {
    public String GroupName;
    public GroupMemberList Members;

    public Boolean IsMemberOfMe(OptionListUser user)
    {
      foreach (GroupMember member in Members)
      {
        if (user.sUserKey == member.User)
        {
          return true;
        }
      }

      return false;
    }

  }
}
