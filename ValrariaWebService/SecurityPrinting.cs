/*
 * Extends Right with one Access value and a RightCodePrintings code.
 */
using System.Web;
using Valraria.Data;

public class SecurityPrinting : Right
{
    public RightValues Access;
    public RightCodePrintings RightCode;
}
