/*
 * Builds an img element that always has border="0" and a src attribute. An onclick attribute is
 * added only when a non-empty handler is given.
 */
namespace Valraria.Administrator
{
/// <summary>
/// An img element without border.
/// </summary>
public class ImageTag : HtmlTag
{
    public ImageTag(string src) : base("img")
    {
        Init(src, "");
    }
    public ImageTag(string src, string onClick) : base("img")
    {
        Init(src, onClick);
    }
    private void Init(string src, string onClick)
    {
        AddAttribute("border", "0");
        AddAttribute("src", src);
        // An empty onClick, as passed by the one-argument constructor, leaves the attribute out.
        if(onClick != "")
            AddAttribute("onclick", onClick);
    }
}

}
