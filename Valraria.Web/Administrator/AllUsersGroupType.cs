/*
 * Defines the All Users grouping (MultiUserGroupEnum.All), whose per-user criterion is one
 * constant for every user.
 */
using System;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace Valraria.Administrator
{
  public class AllUsersGroupType : MultiUserGroupType
  {
    public AllUsersGroupType()
      : base(MultiUserGroupEnum.All, "All Users")
    { }


    protected override String UserGroupCriteria(OptionListUser user)
    {
      return "";
    }

  }
}
