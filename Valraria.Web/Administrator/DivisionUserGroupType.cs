/*
 * Defines the Divisions grouping (MultiUserGroupEnum.Division), which files each user under the
 * value of its sDivision field.
 */
using System;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace Valraria.Administrator
{
  public class DivisionUserGroupType : MultiUserGroupType
  {
    public DivisionUserGroupType()
      : base(MultiUserGroupEnum.Division, "Divisions")
    { }


    protected override String UserGroupCriteria(OptionListUser user)
    {
      return user.sDivision;
    }

  }
}
