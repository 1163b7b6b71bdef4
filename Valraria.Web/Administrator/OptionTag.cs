namespace Valraria.Administrator
{
/// <summary>
/// An option element of a select list.
/// </summary>
public class OptionTag : HtmlTag
{
    /// <summary>
    /// Setting empty text forces "&lt;option&gt;&lt;/option&gt;" instead of a self-closed tag.
    /// </summary>
    public OptionTag() : base("option")
    {
        SetText("");
    }
    public OptionTag(string FieldValue) : base("option")
    {
        Init(FieldValue, FieldValue, false);
    }
    public OptionTag(string FieldValue, string DisplayValue) : base("option")
    {
        Init(FieldValue, DisplayValue, false);
    }
    public OptionTag(string FieldValue, string DisplayValue, bool Selected) : base("option")
    {
        Init(FieldValue, DisplayValue, Selected);
    }

    /// <summary>
    /// Selected is added before value; the order in the markup still depends on the Hashtable.
    /// </summary>
    private void Init(string FieldValue, string DisplayValue, bool Selected)
    {
        if(Selected == true)
            AddAttribute("selected", "selected");
        AddAttribute("value", FieldValue);
        // Display text is plain text, so it is encoded for the markup.
        SetText(System.Web.HttpUtility.HtmlEncode(DisplayValue));
    }
}

}
