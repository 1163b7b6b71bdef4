/*
 * Defines the Departments grouping (MultiUserGroupEnum.Dept), which files each user under the
 * value of its sDepartment field.
 */
using System;

using Valraria.Web.UI.MultiUser;
using Valraria.Data;

namespace Valraria.Administrator
{
  public class DepartmentUserGroupType : MultiUserGroupType
  {
    public DepartmentUserGroupType()
     : base(MultiUserGroupEnum.Dept, "Departments")
    { }


    protected override String UserGroupCriteria(OptionListUser user)
    {
      return user.sDepartment;
    }

  }
}
