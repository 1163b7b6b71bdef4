/*
 * Renders one label and value as an HTML table row; the value is cut to 40 characters before
 * encoding, so no entity is split.
 */
using System.Web.UI;

public class FieldLine
{
	private string label;
	private string fieldValue;

	public FieldLine(Page page, string labelText, string valueText)
	{
		label = page.Server.HtmlEncode(labelText);
		fieldValue = page.Server.HtmlEncode(Valraria.Employee.MaxData.TrimLongString(valueText, 40));
	}

	public string ToTableString()
	{
		return string.Format("<tr><td valign=\"top\">{0}:</td><td>{1}</td></tr>", label, fieldValue);
	}
}
