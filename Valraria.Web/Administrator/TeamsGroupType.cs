/*
 * Groups users by team. The constructor reads the team list once and stores each team's name and
 * member list under the team's key, keeping the first team for a duplicate key. GetUserGroupCount
 * counts the teams that hold a user, and GetUserGroupByIndex names the n-th such team. Both walk
 * the Hashtable's keys in the table's enumeration order.
 */
using System;
using System.Collections;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace Valraria.Administrator
{
  public class TeamsGroupType : MultiUserGroupType
  {
    #region Fields

    TeamAccess  teamAccess;

    UserAccess userAccess;

    Hashtable teams;
    #endregion

    public TeamsGroupType(TeamAccess tmAccess, UserAccess uAccess)
      : base(MultiUserGroupEnum.TeamGroup, "Teams")
    {
      teamAccess = tmAccess;
      userAccess = uAccess;

      teams = new Hashtable();

      TeamList tmList = teamAccess.ReadList();

      foreach (Team team in tmList)
      {
        TeamUsers teamUsers = new TeamUsers();
        teamUsers.TeamName = team.Name.Value;
        teamUsers.Members = teamAccess.GetTeamMemberList(((MxObject) team).Key);
        if (!teams.ContainsKey(((MxObject) team).Key))
        {
          teams.Add(((MxObject) team).Key, teamUsers);
        }
      }


    }

    #region Overridden Methods

    protected override String GetUserGroupByIndex(OptionListUser user, int index)
    {
      int iCount=0;

      foreach (String sKey in teams.Keys)
      {
        TeamUsers teamUsers = (TeamUsers)teams[sKey];

        // Only teams that hold the user advance iCount: for a user in X and Z but not Y, index 1
        // gives Z and index 2 gives an empty string.
        if (teamUsers.IsMemberOfMe(user))
        {
          if (index == iCount)
          {
            return teamUsers.TeamName;
          }

          ++iCount;

        }
      }

      return "";

    }

    protected override Int32 GetUserGroupCount(OptionListUser user)
    {
      Int32 iCount = 0;

      foreach (String sKey in teams.Keys)
      {
        TeamUsers teamUsers = (TeamUsers)teams[sKey];

        if (teamUsers.IsMemberOfMe(user))
        {
          ++iCount;

        }
      }

      return iCount;
    }

    #endregion

  }
}
