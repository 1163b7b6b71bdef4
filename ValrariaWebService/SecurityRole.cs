/*
 * Extends Right with one Access value and a RightCodeUserRoles code.
 */
using System.Web;
using Valraria.Data;

public class SecurityRole : Right
{
    public RightValues Access;
    public RightCodeUserRoles RightCode;
}
