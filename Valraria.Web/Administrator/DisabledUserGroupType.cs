/*
 * Defines the Disabled Users grouping (MultiUserGroupEnum.Disabled); its criterion is one constant
 * for every user and reads no user field.
 */
using System;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;


namespace Valraria.Administrator
{
  public class DisabledUserGroupType : MultiUserGroupType
  {


    public DisabledUserGroupType()
      : base(MultiUserGroupEnum.Disabled, "Disabled Users")
    { }


    protected override String UserGroupCriteria(OptionListUser user)
    {
      return "";
    }



  }
}
