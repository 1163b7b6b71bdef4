/*
 * Builds a div element whose id and class attributes are added only when they are given as
 * non-empty strings. Rendering is done by HtmlTag.
 */
namespace Valraria.Administrator
{
/// <summary>
/// A div element with optional id and class.
/// </summary>
public class DivTag : HtmlTag
{
    public DivTag() : base("div")
    {
        Init("", "");
    }
    public DivTag(string id) : base("div")
    {
        Init(id, "");
    }
    public DivTag(string id, string className) : base("div")
    {
        Init(id, className);
    }

    private void Init(string id, string className)
    {
        // An empty string leaves the attribute out. A null is not equal to "", so it is stored,
        // but Code skips attributes whose value is null.
        if(id != "")
            AddAttribute("id", id);
        if(className != "")
            AddAttribute("class", className);
    }

}

}
