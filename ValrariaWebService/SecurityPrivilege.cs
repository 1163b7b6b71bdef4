/*
 * Extends Right with one Access value and a RightCodePrivileges code.
 */
using System.Web;
using Valraria.Data;

public class SecurityPrivilege : Right
{
    public RightValues Access;
    public RightCodePrivileges RightCode;
}
