/*
 * Extends Right with delete, modify, insert and read RightValues plus a RightCodePermissions code.
 */
using System.Web;
using Valraria.Data;

public class SecurityPermissions : Right
{
    public RightValues Delete;
    public RightValues Modify;
    public RightValues Insert;
    public RightValues Read;

    public RightCodePermissions RightCode;   
}
